/*
 * Button handlers that reload the gameplay scene by name. The restart handler first unpauses
 * through PlayerManager. The two selection handlers only log GameplayUIManager's current selection
 * before loading and never set it themselves.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class RestartGame : MonoBehaviour 
{
    public void RestarMyGame(){
       

        PlayerManager.Instance.Pause(false);

        
            SceneManager.LoadScene("MunnaMichael_Game");
     
            
        
    }

    public void SelectBoy()
    {
            print("Player selection ----->" + GameplayUIManager.Instance.playerSexSelection);
            SceneManager.LoadScene("MunnaMichael_Game");
       
     
    }

    public void SelectGirl()
    {
            print("Player selection ----->" + GameplayUIManager.Instance.playerSexSelection);
            SceneManager.LoadScene("MunnaMichael_Game");
       
      
    }

    void Update()
    {
    }
}
