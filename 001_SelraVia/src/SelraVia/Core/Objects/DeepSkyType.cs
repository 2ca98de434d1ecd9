/*
 * Lists kinds of deep-sky object; Undefined is first, so it is zero and the default value.
 */
namespace SelraVia.Core.Objects
{
	/// <summary>
	/// Типы глубоких небесных объектов
	/// </summary>
	public enum DeepSkyType
	{
		Undefined,
		Galaxy,
		GalacticNebulaOrSupernovaRemnant,
		PlanetaryNebula,
		OpenCluster,
		GlobularCluster,
		PartOfGalaxy,
		ObjectAlreadyInCatalog,
		ICObjectAlreadyInCatalog,
		Star,
		NotFound
	}	
}
