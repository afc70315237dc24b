using System;
using System.Collections.Generic;
using Firebase;
using Firebase.Messaging;
using UnityEngine;

namespace MM {
    /// <summary>
    /// Singleton that owns the analytics sessions, the reminder notifications and the push-topic
    /// subscription. It survives scene loads.
    /// </summary>
    public class AnalyticsManager : MonoBehaviour {
        private static AnalyticsManager instance;

        private KHD.FlurryAnalyticsHelper mFlurryAnalyticsHelper;
        public const string Flurry_API_Key_Android = "YOUR_FLURRY_API_KEY_ANDROID";
        public const string Flurry_API_Key_iOS = "YOUR_FLURRY_API_KEY_IOS";

        private const string AppsFlyer_Dev_Key = "YOUR_APPSFLYER_DEV_KEY_HERE";
        private const string AppsFlyer_App_ID = "YOUR_APP_ID_HERE";

        public static AnalyticsManager Instance {
            get {
                return InitInstance();
            }
        }

        /// <summary>
        /// Creates the instance on first access, so callers never get null. An instance made here
        /// has no inspector values, so the prefab and colour fields are unset.
        /// </summary>
        public static AnalyticsManager InitInstance() {
            if (instance == null) {
                GameObject go = new GameObject("MM_AnalyticsManager");
                instance = go.AddComponent<AnalyticsManager>();

                DontDestroyOnLoad(go);
            }

            return instance;
        }

        private void Awake() {
            if (instance == null) {
                instance = this;
                DontDestroyOnLoad(gameObject);
            } else {
                // A second copy that arrives with a scene is removed at once. This keeps a single
                // set of message handlers and notification calls.
                DestroyImmediate(gameObject);
                return;
            }

            // Time.time is in seconds since launch. Pause and quit subtract it from their own
            // Time.time to get the session length.
            PlayerPrefs.SetFloat("RealtimeSinceStartup", Time.time);
        }

        private void OnEnable() {
        }

        private void Start() {

            // DisableNotification runs at startup to cancel reminders scheduled on the last pause
            // or quit, so they don't fire while the game is open.
            InitFlurryAPI();

            InitGA();
            InitFirebase();

            LocalNotification.RegisterforLocalNotification();

            DisableNotification();
            InAppHandler.InitInAppHandler();
        }

        private void OnDisable() {
        }

        /// <summary>
        /// On pause logs the session length to Flurry and schedules the local notifications; on resume cancels them
        /// </summary>
        /// <param name="paused"></param>
        private void OnApplicationPause(bool paused) {
            if (paused) {
                // Session length example: a start of 12.0 and a pause at 312.4 logs "300 Seconds"
                // after rounding.
                float startTime = PlayerPrefs.GetFloat("RealtimeSinceStartup");
                float aliveTime = Time.time - startTime;

                Dictionary<string, string> parameter = new Dictionary<string, string>();
                parameter.Add("MaxGameSession", Mathf.RoundToInt(aliveTime).ToString() + " Seconds");
                MM.AnalyticsManager.Instance.AddFlurryEvent("Play", parameter);

                // The key is removed after logging. Until resume or Awake stores it again, GetFloat
                // returns its default of 0.
                PlayerPrefs.DeleteKey("RealtimeSinceStartup");
                EnableNotification();
            } else {
                // On resume, reminders are cancelled, so they are only pending while the app is in
                // the background, and the next session starts now.
                DisableNotification();
                PlayerPrefs.SetFloat("RealtimeSinceStartup", Time.time);
            }
        }

        /// <summary>
        /// Logs the session length to Flurry and schedules the local notifications
        /// </summary>
        private void OnApplicationQuit() {
            // Same logging and scheduling as the pause path, for when the app exits without
            // pausing first.
            float startTime = PlayerPrefs.GetFloat("RealtimeSinceStartup");
            float aliveTime = Time.time - startTime;

            Dictionary<string, string> parameter = new Dictionary<string, string>();
            parameter.Add("MaxGameSession", Mathf.RoundToInt(aliveTime).ToString() + " Seconds");
            MM.AnalyticsManager.Instance.AddFlurryEvent("Play", parameter);

            PlayerPrefs.DeleteKey("RealtimeSinceStartup");
            EnableNotification();
        }


        /// <summary>
        /// Inits the flurry API session and sets up app details before starting any session in game
        /// </summary>
        private void InitFlurryAPI() {
            if (mFlurryAnalyticsHelper == null) {
                // The helper is only fetched from this GameObject, and only the first time.
                mFlurryAnalyticsHelper = GetComponent<KHD.FlurryAnalyticsHelper>();
            }
            KHD.FlurryAnalytics.Instance.SetAppVersion(Application.version);
        }

        /// <summary>
        /// Logs the event.
        /// </summary>
        public void AddFlurryEvent(string eventName) {
            KHD.FlurryAnalytics.Instance.LogEvent(eventName);
        }

        /// <summary>
        /// Logs the event.
        /// </summary>
        public void AddFlurryEvent(string eventName, Dictionary<string, string> parameter) {
            KHD.FlurryAnalytics.Instance.LogEventWithParameters(eventName, parameter);
        }


        private void InitAppsFlyerAPI() {
        }

        private void AppsFlyerCallbackObject() {
        }

        ///Google Analytics
        public GameObject googleAnalyticsV4Prefab;
        GameObject googleAnalyticsV4;

        private void InitGA() {
            if (googleAnalyticsV4 == null) {
                googleAnalyticsV4 = Instantiate(googleAnalyticsV4Prefab);
                // Copying the prefab name drops the "(Clone)" suffix Unity adds to instantiated
                // objects.
                googleAnalyticsV4.name = googleAnalyticsV4Prefab.name;
            }
            GoogleAnalyticsV4.getInstance().StartSession();
        }

        public void AddGoogleEvent(string eventCategory, string eventAction, string eventLabel, long value = 0) {
            GoogleAnalyticsV4.getInstance().LogEvent(eventCategory, eventAction, eventLabel, value);
        }

        #region Local Notification


        /// <summary>
        /// Enable and Disable must use the same IDs, or the cancel calls miss the scheduled
        /// reminders. Note that the value 24 is an ID, not a delay.
        /// </summary>
        private const int Local_Notification_First_ID = 30;
        private const int Local_Notification_Second_ID = 24;

        private const int Local_Notification_MIDNIGHT = 1000;
        public Color32 colorWhite;
        /// <summary>
        /// Enables the notification.
        /// </summary>
        private void EnableNotification() {
            // Schedules three reminders: one 30 minutes out, one 30 hours out, and one at the next
            // midnight.
            TimeSpan firstDelay = TimeSpan.FromMinutes(30);
            LocalNotification.SendNotification(Local_Notification_First_ID, firstDelay, "Munna Michael", "Hey Champ, Munna is waiting for you!", colorWhite, true, true, true, string.Empty);

            TimeSpan secondDelay = TimeSpan.FromHours(30);
            LocalNotification.SendNotification(Local_Notification_Second_ID, secondDelay, "Munna Michael", "Help Munna to fulfil his dream", colorWhite, true, true, true, string.Empty);

            LocalNotification.SendNotification(Local_Notification_MIDNIGHT, LocalNotification.GetMidNightTimeFromNow(), "Munna Michael", "Win daily bonus points of 200 coins", colorWhite, true, true, true, string.Empty);
        }

        /// <summary>
        /// Disables the notification.
        /// </summary>
        private void DisableNotification() {
            LocalNotification.CancelNotification(Local_Notification_First_ID);

            LocalNotification.CancelNotification(Local_Notification_Second_ID);

            LocalNotification.CancelNotification(Local_Notification_MIDNIGHT);
        }

        #endregion

        #region Firebase

        private DependencyStatus dependencyStatus;
        private string topic = "TestTopic";


        // When the app starts, check to make sure that we have
        // the required dependencies to use Firebase, and if not,
        // add them if possible.
        public void InitFirebase() {
            dependencyStatus = FirebaseApp.CheckDependencies();
            // When dependencies are missing, they are fixed asynchronously and checked again.
            // Handlers are attached only once the status is Available. ContinueWith without a
            // scheduler runs on a thread-pool thread, so InitializeFirebase can run off the main
            // thread on this path.
            if (dependencyStatus != DependencyStatus.Available) {
                FirebaseApp.FixDependenciesAsync().ContinueWith(task => {
                    dependencyStatus = FirebaseApp.CheckDependencies();
                    if (dependencyStatus == DependencyStatus.Available) {
                        InitializeFirebase();
                    }
                });
            } else {
                InitializeFirebase();
            }
        }

        // Initialize Firebase messaging:
        void InitializeFirebase() {
            // These handlers are removed in OnDestroy, and the two lists must stay matched.
            FirebaseMessaging.MessageReceived += OnMessageReceived;
            FirebaseMessaging.TokenReceived += OnTokenReceived;
            SubscribeTopic(topic);
        }

        /// <summary>
        /// Subscribes to provided topic.
        /// For example: subscribe to "dailytopics" topic
        /// </summary>
        /// <param name="topic"></param>
        public void SubscribeTopic(string topic) {
            FirebaseMessaging.Subscribe(topic);
        }

        /// <summary>
        /// UnSubscribes to provided topic.
        /// For example: UnSubscribe to "dailytopics" topic
        /// </summary>
        /// <param name="topic"></param>
        public void UnSubscribeTopic(string topic) {
            FirebaseMessaging.Unsubscribe(topic);
        }

        void OnTokenReceived(object sender, Firebase.Messaging.TokenReceivedEventArgs token) {
        }

        void OnMessageReceived(object sender, MessageReceivedEventArgs e) {
            var notification = e.Message.Notification;
            if (notification != null) {
            }
            if (e.Message.From.Length > 0) {
            }
            if (e.Message.Data.Count > 0) {
                foreach (KeyValuePair<string, string> iter in
                         e.Message.Data) {
                }
            }
        }

        public void OnDestroy() {
            // This also runs for a duplicate destroyed in Awake. Removing a handler that was never
            // added has no effect.
            FirebaseMessaging.MessageReceived -= OnMessageReceived;
            FirebaseMessaging.TokenReceived -= OnTokenReceived;
        }
        #endregion


    }
}
