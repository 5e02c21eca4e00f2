/*
 * Registers itself as Config's substrate manager and overrides plane creation so that each
 * building gets a substrate plane rather than a shadow plane.
 */
using UnityEngine;

[RequireComponent(typeof(MeshFilter))]
public class BuildingSubstrateManager : BuildingShadowManager
{

	// constructor
	public BuildingSubstrateManager()
	{

	}
	
	// manager init path
	protected override void init_manager()
	{
		Config.substrate_manager = this;
	}

	protected override BuildingShadowPlane create_plane(BuildingBase building)
	{
		return new BuildingSubstratePlane(building);
	}

	protected override void init_material()
	{
	}
}
