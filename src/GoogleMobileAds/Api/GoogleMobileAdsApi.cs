/*
 * Declares the contracts and enums shared by the ads layer: interfaces for custom and default
 * in-app purchase flows, internal client interfaces through which ad views are created, loaded,
 * shown, hidden and destroyed, and enums for gender, purchase outcome, native ad type and screen
 * position. Only declarations appear here. The banner, native express and ad loader clients report
 * a failed load through an event carrying AdFailedToLoadEventArgs.
 */
using System;
using System.Collections.Generic;
using GoogleMobileAds;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// A single purchase handed to a custom processor, which reports the outcome back on the same
    /// object by passing one PurchaseResolutionType value to RecordResolution.
    /// </summary>
    public interface ICustomInAppPurchase
    {
        string ProductId { get; }
        void RecordResolution(PurchaseResolutionType resolution);
    }

    public interface ICustomInAppPurchaseProcessor
    {
        void ProcessInAppPurchase(ICustomInAppPurchase purchase);
    }

    /// <summary>
    /// Default purchase contract: validity is checked by product sku string, and a completed
    /// purchase arrives as an IInAppPurchaseResult object that carries its own FinishPurchase call.
    /// </summary>
    public interface IDefaultInAppPurchaseProcessor
    {
        void ProcessCompletedInAppPurchase(IInAppPurchaseResult result);
        bool IsValidPurchase(string sku);
        string AndroidPublicKey { get; }
    }

    public interface IInAppPurchaseResult
    {
        string ProductId { get; }
        void FinishPurchase();
    }
}

namespace GoogleMobileAds.Common
{
    internal interface IAdLoaderClient
    {
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;
        void LoadAd(AdRequest request);
    }

    /// <summary>
    /// A banner view can be placed either at an AdPosition anchor or at explicit x and y
    /// coordinates through the two CreateBannerView overloads; the load, show, hide and destroy
    /// members take no view argument and act on the client's own view.
    /// </summary>
    internal interface IBannerClient
    {
        event EventHandler<EventArgs> OnAdLoaded;
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        event EventHandler<EventArgs> OnAdOpening;
        event EventHandler<EventArgs> OnAdClosed;
        event EventHandler<EventArgs> OnAdLeavingApplication;

        void CreateBannerView(string adUnitId, AdSize adSize,
                AdPosition position);

        void CreateBannerView(string adUnitId, AdSize adSize, int x, int y);

        void LoadAd(AdRequest request);

        void ShowBannerView();

        void HideBannerView();

        void DestroyBannerView();
    }

    /// <summary>
    /// Custom template assets are looked up by string key, text through GetText and images as raw
    /// bytes through GetImageByteArray, while GetAvailableAssetNames returns the names as a list of
    /// strings.
    /// </summary>
    internal interface ICustomNativeTemplateClient
    {
        string GetTemplateId();
        byte[] GetImageByteArray(string key);
        List<string> GetAvailableAssetNames();
        string GetText(string key);
        void PerformClick(string assetName);
        void RecordImpression();
    }

    /// <summary>
    /// Matches IBannerClient event for event and member for member, with the same two placement
    /// overloads, but for native express ad views.
    /// </summary>
    internal interface INativeExpressAdClient
    {
        event EventHandler<EventArgs> OnAdLoaded;
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        event EventHandler<EventArgs> OnAdOpening;
        event EventHandler<EventArgs> OnAdClosed;
        event EventHandler<EventArgs> OnAdLeavingApplication;

        void CreateNativeExpressAdView(string adUnitId, AdSize adSize,
                AdPosition position);

        void CreateNativeExpressAdView(string adUnitId, AdSize adSize,
                int x, int y);

        void LoadAd(AdRequest request);

        void ShowNativeExpressAdView();

        void HideNativeExpressAdView();

        void DestroyNativeExpressAdView();
    }

}

namespace GoogleMobileAds.Api
{
    public enum Gender
    {
        Unknown,
        Male,
        Female
    }

    public enum PurchaseResolutionType
    {
        Failure,
        Success,
        Cancelled,
        InvalidProduct
    }
}

namespace GoogleMobileAds.Api
{

    /// <summary>
    /// Google mobile ads native ad type.
    /// </summary>
    public enum NativeAdType
    {
        /// <summary>
        /// Custom template native ad.
        /// </summary>
        CustomTemplate
    }

    /// <summary>
    /// Anchor points for ad placement, taken by the AdPosition overloads of CreateBannerView and
    /// CreateNativeExpressAdView.
    /// </summary>
    public enum AdPosition
    {
        Top,
        Bottom,
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight,
        Center
    }

}
