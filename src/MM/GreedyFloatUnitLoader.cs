/*
 * Shows a tappable float ad for the unit ID set in the inspector. When
 * MMBuildConfig.IsCyvilioBuild is set, Awake switches the object off, which also stops Start from
 * running; otherwise Awake caches the agent. Start wires up the button and requests the unit's
 * texture, and only a non-null texture turns the image and button on. A tap opens the engagement
 * window, and destroying the object removes the unit from the agent.
 */
using UnityEngine;
using UnityEngine.UI;
using GreedyGame.Runtime;

namespace MM {
    public class GreedyFloatUnitLoader : MonoBehaviour {

        //Sample f_id
        [SerializeField]
        private string floatUnit;
        [SerializeField]
        private Image floatImage;
        [SerializeField]
        private Button floatButton;

        GreedyGameAgent greedyGameAgent;
        //Awake called before Start
        private void Awake() {
            if (MMBuildConfig.IsCyvilioBuild) {
                gameObject.SetActive(false);
            } else {
                greedyGameAgent = GreedyGameAgent.Instance;
            }
        }

        void Start() {
            floatButton.onClick.AddListener(OnFloatButtonClick);
            // With an empty unit ID nothing is requested, so the image and button keep the state
            // they have in the scene.
            if (!string.IsNullOrEmpty(floatUnit)) {
                greedyGameAgent.getFloatUnitTexture(floatUnit, (unitID, brandedTexture) => {
                    if (brandedTexture != null) {
                        Q.Utils.CommonUtils.CreateImageSprite(floatImage, brandedTexture);
                        floatImage.enabled = true;
                        floatButton.gameObject.SetActive(true);
                    }
                });
            }
        }

        /// <summary>
        /// Does the same as Start's callback, but only for textures that belong to floatUnit.
        /// </summary>
        void HandleAdunitListener(string unitId, Texture2D texture) {
            if (unitId.Equals(floatUnit) && texture != null) {
                Q.Utils.CommonUtils.CreateImageSprite(floatImage, texture);
                floatImage.enabled = true;
                floatButton.gameObject.SetActive(true);
            }
        }

        void OnFloatButtonClick() {
            if (!string.IsNullOrEmpty(floatUnit)) {
                greedyGameAgent.showEngagementWindow(floatUnit);
            }
        }

        void OnDestroy() {
            // A partner build's Awake switched the object off without an agent: nothing to remove.
            if (greedyGameAgent != null) {
                greedyGameAgent.removeFloatUnit(floatUnit);
            }
        }
    }

}
