// Stand-in for MIVEFEN.Ads.Example.AdManagerExample: the example project's ad manager (all behaviour is in AdManagerBase).
namespace MIVEFEN.Ads.Example {
    public class AdManagerExample : AdManagerBase<AdManagerExample> {
    }
}
