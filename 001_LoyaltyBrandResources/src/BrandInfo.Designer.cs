#pragma warning disable 1591

namespace Loyalty.Brand.Resources {
    
    
    /// <summary>
    ///   Provides information about brand
    /// </summary>
    public class BrandInfo
    {
        public const bool BrandSpecificActionsAvailable = false;

        public static string Brand { get; } = "Talrodex";
        public static string LoyaltyApp { get; } = "Talrodex Loyalty";
        public static string PosApp { get; } = "Talrodex POS";
        public static string CloudApi { get; } = "Talrodex Live";
        public static string OfficeAppDesktop { get; } = "Talrodex Office";
        public static string OfficeAppWeb { get; } = "Talrodex App";
        public static string FzModule { get; } = "Talrodex Franchise";
        public static string DocFlowModule { get; } = "Talrodex DocFlow";
        public static string DriverApp { get; } = "Talrodex Driver";
        public static string ServerInstance { get; } = "Talrodex Instance";
        public static string LoyaltyPos { get; } = "Talrodex Loyalty POS";
        public static string CloudApiLegacy { get; } = "Legacy API";
        public static string Wallet { get; } = "Talrodex Wallet";
		public static string LoyaltyPosInstallerName { get; } = "Setup.TalrodexLoyalty.POS.exe";
        
        #region Loyalty Applications Data For Next
        
        public static string LoyaltyPosNextPackageName { get; } = "talrodex.loyalty.card.pos";
        public static string LoyaltyPosNextAppName { get; } = "Talrodex Loyalty";
        public static string LoyaltyPosNextChannelName { get; } = "talrodexLoyaltyPos";
        public static string LoyaltyPosNextChannelDescription { get; } = "talrodexLoyaltyPos";
        public static string LoyaltyPosNextNotificationTitle { get; } = "Talrodex Loyalty";
        public static string LoyaltyPosNextIntentPrefix { get; } = "talrodexLoyalty";
        
        #endregion
    }
}
