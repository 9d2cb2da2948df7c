/*
 * Shared enums and one delegate for the mesh-baking core, covering lightmap handling, validation
 * depth, log verbosity, output target, texture packing algorithm, source-object filtering and
 * renderer type.
 */
namespace DigitalOpus.MB.Core
{
	/// <summary>
	/// Callback signature that pairs a message string with a float progress value.
	/// </summary>
	public delegate void ProgressUpdateDelegate(string msg, float progress);

	public enum MB2_LightmapOptions
	{
		preserve_current_lightmapping,
		ignore_UV2,
		copy_UV2_unchanged,
		generate_new_UV2_layout
	}

	public enum MB2_ValidationLevel
	{
		none = 0,
		quick = 1,
		robust = 2
	}

	/// <summary>
	/// Values rise from none at 0 to trace at 5, so a higher number means more verbose output.
	/// </summary>
	public enum MB2_LogLevel
	{
		none = 0,
		error = 1,
		warn = 2,
		info = 3,
		debug = 4,
		trace = 5
	}

	/// <summary>
	/// MB2_OutputOptions and MB_OutputOptions differ in members and order, so bakeIntoPrefab is 2
	/// here but 0 below, and casting one to the other by number gives a different option.
	/// </summary>
	public enum MB2_OutputOptions
	{
		bakeIntoSceneObject,
		bakeMeshAssetsInPlace,
		bakeIntoPrefab
	}

	public enum MB2_PackingAlgorithmEnum
	{
		UnitysPackTextures,
		MeshBakerTexturePacker
	}
	
	public enum MB_ObjsToCombineTypes
	{
		prefabOnly,
		sceneObjOnly,
		dontCare
	}
	
	public enum MB_OutputOptions
	{
		bakeIntoPrefab,
		bakeMeshsInPlace,
		bakeTextureAtlasesOnly,
		bakeIntoSceneObject
	}

	public enum MB_RenderType
	{
		meshRenderer,
		skinnedMeshRenderer
	}
}
