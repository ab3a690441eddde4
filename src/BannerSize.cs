/// <summary>
/// Inspector choice of banner size, which BelleNor maps one-to-one onto an AdMob AdSize.
/// </summary>
public enum BannerSize { Banner, MediumRectangle, IABBanner, Leaderboard, SmartBanner }
