// Stand-in for Unibill, the billing plug-in: only the store that this build is for. Nothing here
// buys or answers for a purchase; only a test's own call sets the platform.
namespace Unibill.Impl
{
	public enum BillingPlatform
	{
		GooglePlay,
		AmazonAppstore,
		AppleAppStore,
		MacAppStore
	}
}

public static class Unibiller
{
	public static Unibill.Impl.BillingPlatform BillingPlatform;
}
