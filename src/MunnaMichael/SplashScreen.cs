/*
 * Runs the startup sequence as a chain of alpha tweens: the logo fades in and out, then a second
 * splash image does the same, then a video plays and its display fades in, and when the video ends
 * it fades out and the loading screen appears. Each fade-out's completion advances the chain.
 * OnUpdateValueTo and OnCompleteValueTo work out the current stage from which image is still
 * active, so each stage must be deactivated before the next one begins.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace MunnaMichael
{
    public class SplashScreen : MonoBehaviour
    {
        [SerializeField]
        private Image logo;

        [SerializeField]
        private Image blackBackground;

        [SerializeField]
        private Image splash2Image;

        [SerializeField]
        private MediaPlayerCtrl easyMediaPlayer;

        [SerializeField]
        private RawImage displayMedia;

        /// <summary>
        /// Seconds each splash image stays fully visible between its fade-in and its fade-out.
        /// </summary>
        [SerializeField]
        private float logoWaitTime = 2f;

        public GameObject loadingScreen;

        /// <summary>
        /// When set, tweens drive the black background and completion loads the main menu; this
        /// check runs before every other stage check.
        /// </summary>
        private bool canStartCallOut;

        private bool canStartMainMenu;

        void Awake()
        {
            InternetConnection.Init();
        }

        IEnumerator Start()
        {
            easyMediaPlayer.OnEnd = OnDanceAnimationComplete;
            easyMediaPlayer.OnEnd = EasyMediaPlayerVideoEndHadler;

            // Loading starts here so the video is ready by the time the second splash finishes.
            easyMediaPlayer.Load( easyMediaPlayer.m_strFileName );

            easyMediaPlayer.OnVideoFirstFrameReady = this.VideoIsloaded;

            // The logo is the active stage here, so this tween drives its CanvasGroup alpha from
            // 0.2 to 1.
            StartFadeInAlpha( 0.2f, 1f );

            yield return new WaitForSeconds( logoWaitTime );

            // Its completion hides the logo and starts the second splash.
            StartFadeOutAlpha( 1f, 0.2f );                       

        }

        private void VideoIsloaded()
        {            
            displayMedia.gameObject.SetActive( true );
            // Fade-ins register no completion callback, so this fade does not advance the chain;
            // only the end of the video does.
            StartFadeInAlpha( 0.2f, 1f );     
        }

        private void StartFadeOutAlpha( float from, float to )
        {

            // iTween calls the named methods on this GameObject by message, so renaming
            // OnUpdateValueTo or OnCompleteValueTo breaks the fades without any compile error.
            Hashtable iTweenParams = new Hashtable();
            iTweenParams.Add( "from", from );
            iTweenParams.Add( "to", to );
            iTweenParams.Add( "time", 0.8f );

            iTweenParams.Add( "onupdate", "OnUpdateValueTo" );
            iTweenParams.Add( "onupdateparams", "OnUpdateValueTo" );
            iTweenParams.Add( "oncomplete", "OnCompleteValueTo" );

            iTween.ValueTo( gameObject, iTweenParams );
        }

        /// <summary>
        /// The same tween as the fade-out, but with no completion callback.
        /// </summary>
        void StartFadeInAlpha( float from, float to )
        {

            Hashtable iTweenParams = new Hashtable();
            iTweenParams.Add( "from", from );
            iTweenParams.Add( "to", to );
            iTweenParams.Add( "time", 0.8f );

            iTweenParams.Add( "onupdate", "OnUpdateValueTo" );
            iTweenParams.Add( "onupdateparams", "OnUpdateValueTo" );

            iTween.ValueTo( gameObject, iTweenParams );
        }

        /// <summary>
        /// Receives the current tween value on every update; the first matching check, in this
        /// order, decides which graphic gets the alpha.
        /// </summary>
        void OnUpdateValueTo( float alpha )
        {
            if( canStartCallOut )
            {
                Color alphaValue = blackBackground.color;
                alphaValue.a = alpha;
                blackBackground.color = alphaValue;
            }
            else if( logo.gameObject.activeInHierarchy )
            {
                logo.GetComponent<CanvasGroup>().alpha = alpha;
            }
            else if( splash2Image.gameObject.activeInHierarchy )
            {
                splash2Image.GetComponent<CanvasGroup>().alpha = alpha;
            }
            else
            {
                Color alphaValue = displayMedia.color;
                alphaValue.a = alpha;
                displayMedia.color = alphaValue;
            }
        }

        void OnCompleteValueTo()
        {
            if( canStartCallOut )
            {
                SceneManager.LoadScene( MMConstants.Scene.MainMenu );
            }
            else if( logo.gameObject.activeInHierarchy )
            {
                logo.gameObject.SetActive( false );
                StartCoroutine( ShowSplash2Image() );
            }
            else if( splash2Image.gameObject.activeInHierarchy )
            {
                splash2Image.gameObject.SetActive( false );
                easyMediaPlayer.Play();
                // Volume comes from the stored musicVolume value, or 1.0 when none has been saved.
                easyMediaPlayer.SetVolume( PlayerPrefs.GetFloat( "musicVolume", 1.0f ) );
            }
            else
            {
                // The final stage: both splash images are already inactive, so this branch runs
                // after the video's fade-out.
                blackBackground.gameObject.SetActive( false );
                loadingScreen.SetActive( true );
            }
        }

        public void TestPlayVideo()
        {
            easyMediaPlayer.Play();
        }

        /// <summary>
        /// splash2Image must already be active in the hierarchy here; otherwise both tweens fall
        /// through to the video display.
        /// </summary>
        IEnumerator ShowSplash2Image()
        {
            StartFadeInAlpha( 0.2f, 1f );
            yield return new WaitForSeconds( logoWaitTime );
            StartFadeOutAlpha( 1f, 0.2f );
        }       

        private void EasyMediaPlayerVideoEndHadler()
        {            
            Debug.Log( "EasyMediaPlayerVideoEndHadler" );           
            StartFadeOutAlpha( 1f, 0.2f );           
            
        }


        void OnDanceAnimationComplete()
        {
            Color alphaValue = blackBackground.color;
            alphaValue.a = 0;
            blackBackground.gameObject.SetActive( true );
            canStartCallOut = true;

            StartFadeOutAlpha( 0.2f, 1f );
        }

        /// <summary>
        /// Follows the same path as a natural video end, starting the fade-out before playback
        /// stops.
        /// </summary>
        public void SkipVideo()
        {
            EasyMediaPlayerVideoEndHadler();
            easyMediaPlayer.Stop();
        }
    }
}
