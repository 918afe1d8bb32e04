// Stand-in for the engine's ads package namespace, which a script imports: the ads themselves are
// AllAdsIntegrations.cs.
namespace UnityEngine.Advertisements
{
	// Placeholder: nothing in this namespace is called, and an empty namespace does not compile.
	public class AdvertisementsPlaceholder { }
}
