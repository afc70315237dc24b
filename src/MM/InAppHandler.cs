namespace MM {
    /// <summary>
    /// Partner billing path (MMBuildConfig.IsWynkBuild). The partner billing answers unpaid, and
    /// every answer goes back to the store through mainOpenIAB.
    /// </summary>
    public class InAppHandler {
        private static InAppHandler instance;

        public OpenIABTest mainOpenIAB;

        public static InAppHandler Instance {
            get {
                InitInAppHandler();
                return instance;
            }
        }

        public static void InitInAppHandler() {
            if (instance == null) {
                instance = new InAppHandler();
            }
        }

        public void RestorePurchase() {
            mainOpenIAB.WynkAfterRestore(false);
        }

        public void PurchaseItem(string billingID) {
            mainOpenIAB.FailedTransaction("Oops! Purchase unsuccessful");
        }
    }
}
