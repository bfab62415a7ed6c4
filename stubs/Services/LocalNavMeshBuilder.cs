// Stand-in for the script that builds the NavMesh around the map at run time. The stand-in NavMesh
// is flat and open, so there is nothing to build; it keeps whether the rebuilding is switched off.
using UnityEngine;

public class LocalNavMeshBuilder : MonoBehaviour
{
	public bool disableDymicNavMesh;
}
