namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Pairs a product id with the call that records how the purchase ended.
    /// </summary>
    public interface ICustomInAppPurchase
    {
        // The in-app purchase product id.
        string ProductId { get; }

        // Records the outcome of the purchase.
        void RecordResolution(PurchaseResolutionType resolution);
    }
}
