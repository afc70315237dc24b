/*
 * A leaderboard row that exposes Text fields for rank, name and score plus an integer rank, all
 * assigned from outside, and branches on that rank once at Start for values 1 through 15.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;
using Facebook.Unity;
public class LeadboardPrefabController : MonoBehaviour
{



    public Text rankText;
    public Text nameText;
    public Text scoreText;
    /// <summary>
    /// Read only once, in Start, so it must be set before the object starts; values outside 1 to 15
    /// match no case and fall straight through the switch.
    /// </summary>
    public int rankNumber;








    // Use this for initialization
    void Start()
    {
        switch (rankNumber)
        {
            case 1:
                

                break;
            case 2:
                

                break;
            case 3:
                

                break;
            case 4:
                

                break;
            case 5:
                

                break;
            case 6:
                

                break;
            case 7:
                

                break;
            case 8:
                

                break;
            case 9:
                

                break;
            case 10:
                

                break;
            case 11:
                

                break;
            case 12:
                

                break;
            case 13:
                

                break;
            case 14:
                

                break;
            case 15:
                

                break;
        }
    }
}
