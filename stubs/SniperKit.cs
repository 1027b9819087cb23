// Stand-in for the sniper kit's gun and radar scripts: only the members the scripts call. There is no
// shot or radar here; the gun keeps whether its scope is zoomed.
using UnityEngine;

public class GunHanddle : MonoBehaviour
{
	public bool zoomed;
	public void Zoom(bool zoom) { zoomed = zoom; }
}

public class RadarSystem : MonoBehaviour { }
