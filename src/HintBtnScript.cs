/*
 * Makes a hint button punch its scale every five seconds, and lets other code hide or show it
 * through its CanvasGroup.
 */
using UnityEngine;

public class HintBtnScript : MonoBehaviour
{

    CanvasGroup btnCG;
    // Use this for initialization
    void Start()
    {
        btnCG = gameObject.GetComponent<CanvasGroup>();
        StartAnimating();
    }

    void StartAnimating()
    {
        // Scheduling the next call first keeps the pulse repeating every five seconds.
        Invoke("StartAnimating", 5.0f);
        iTween.PunchScale(gameObject, new Vector3(1.3f, 1.3f, 1.3f), 2);
    }

    public void HidePanel()
    {
       
        btnCG.alpha = 0;
        btnCG.interactable = false;
        btnCG.blocksRaycasts = false;
    }

    public void ShowPanel()
    {
      
        btnCG.alpha = 1;
        btnCG.interactable = true;
        btnCG.blocksRaycasts = true;
        
    }
}
