using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api
{
    public interface IInAppPurchaseHandler
    {
        void OnInAppPurchaseFinished(IInAppPurchaseResult result);
        bool IsValidPurchase(string sku);
        string AndroidPublicKey {get;}
    }

    public interface IInAppPurchaseResult
    {
        void FinishPurchase();
        string ProductId {get;}
    }

    /// <summary>
    /// This enum represents the user's gender.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Unknown comes first, so it is the default value 0.
        /// </summary>
        Unknown,
        Male,
        Female,
    }

    /// <summary>
    /// This enum represents the ad position.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// These are six fixed screen anchors, and none of them carries an offset.
        /// </summary>
        Top, Bottom, TopLeft, TopRight, BottomLeft, BottomRight
    }
}
