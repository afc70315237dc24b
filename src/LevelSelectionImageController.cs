/*
 * Runs a carousel that slides the objects in levelList between a left, a center and a right point
 * with iTween, with currentIndex marking the centered item. Next brings the following item in from
 * the right and pushes the current one left, and PreviousLevel does the mirror image; both wrap
 * around and tell LevelSelectionUIManager the new 1-based mode. The CarSelection methods reach a
 * fixed index by calling those two repeatedly.
 */
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;

public class LevelSelectionImageController : MonoBehaviour
{



    int currentIndex = 0;
    int nextIndex = 0;

    public List<GameObject> levelList;
    public Transform spawnPointLeft;
    public Transform spawnPointCenter;
    public Transform spawnPointRight;

    GameObject currentLevel;
    GameObject nextLevel;

    /// <summary>
    /// Trims that many items off the end of the cycle. For example, with 5 levels and 2 trimmed,
    /// Next wraps from index 2 to 0 and PreviousLevel wraps from 0 to 2.
    /// </summary>
    int numberOfLevelLocked;


    float moveTime = .5f;



    public float speed = 10f;


    // Use this for initialization
    void Start()
    {
        // Only the first item is taken as centered; the others must start out of view, since they
        // are only placed when they are stepped to.
        currentLevel = levelList[0];
    }

    public void Next()
    {
        currentIndex++;
        if (currentIndex+numberOfLevelLocked > levelList.Count - 1)
        {
            currentIndex = 0;
        }
        nextLevel = levelList[currentIndex];

        // The incoming item is snapped to the right point before its tween, so it always slides in
        // from that side.
        nextLevel.transform.position = spawnPointRight.position;
        iTween.MoveTo(currentLevel, spawnPointLeft.position, moveTime);
        currentLevel = nextLevel;
        iTween.MoveTo(currentLevel, spawnPointCenter.position, moveTime);

        // The mode number is 1-based, so index 0 is reported as mode 1.
        LevelSelectionUIManager.Instance.ChangeModeType((currentIndex+1));
    }

    public void PreviousLevel()
    {
        currentIndex--;
        if (currentIndex < 0)
        {
            currentIndex = levelList.Count- (1 + numberOfLevelLocked);
        }
        nextLevel = levelList[currentIndex];

        nextLevel.transform.position = spawnPointLeft.position;
        iTween.MoveTo(currentLevel, spawnPointRight.position, moveTime);
        currentLevel = nextLevel;
        iTween.MoveTo(currentLevel, spawnPointCenter.position, moveTime);

        LevelSelectionUIManager.Instance.ChangeModeType((currentIndex+1));
    }






    public void NextButtonClicked()
    {

        Next();
      


    }
    public void PreviousButtonClicked()
    {
       

        PreviousLevel();
       


    }


    /// <summary>
    /// Steps back currentIndex times. For example, at index 3 lastStep is 2, so three calls give 2,
    /// 1 and then 0.
    /// </summary>
    public void CarSelection1()
    {
        if (currentIndex != 0)
        {
            int lastStep = currentIndex - 1;

            for (int i = 0; i <= lastStep; i++)
            {
                print(lastStep);
                PreviousLevel();
            }
        }
    }

    /// <summary>
    /// From 0 it first steps forward to 1, so lastStep becomes -1 and the loop is skipped. From 3,
    /// lastStep is 1, so two backward steps land on 1.
    /// </summary>
    public void CarSelection2()
    {
        if (currentIndex != 1)
        {
            if (currentIndex == 0)
            {
                Next();
            }
            int lastStep = currentIndex - 2;


            for (int i = 0; i <= lastStep; i++)
            {
                PreviousLevel();
            }
        }
    }


    /// <summary>
    /// The ifs run in sequence on the updated index. From 0 one Next reaches 1, and then the check
    /// for 1 fires and moves on to 2; from 3 a single backward step reaches 2.
    /// </summary>
    public void CarSelection3()
    {
        if (currentIndex != 2)
        {
            if (currentIndex == 3)
            {
                PreviousLevel();
            }
            if (currentIndex == 0)
            {
                int stepCount = currentIndex + 1;

                for (int i = 0; i < stepCount; i++)
                {
                    Next();
                }
            }
            if (currentIndex == 1)
            {
                Next();
            }
        }
    }


    /// <summary>
    /// Steps forward to index 3: three calls from 0, two from 1 and one from 2. Once an earlier
    /// block has reached 3, the later checks no longer match. This assumes at least four levels in
    /// the cycle.
    /// </summary>
    public void CarSelection4()
    {
        if (currentIndex != 3)
        {
            if (currentIndex == 0)
            {
                int lastStep = currentIndex + 2;

                for (int i = 0; i <= lastStep; i++)
                {
                    print(lastStep);
                    Next();
                }
            }

            if (currentIndex == 1)
            {
                int lastStep = currentIndex;

                for (int i = 0; i <= lastStep; i++)
                {
                    print(lastStep);
                    Next();
                }
            }
            if (currentIndex == 2) {
                Next();
            }
            
        }
    }





    // Update is called once per frame
    public void Update()
    {

    }
}
