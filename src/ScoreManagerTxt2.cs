/*
 * Every frame, writes "score :" followed by Player2.ScoreP2 into this object's Text.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreManagerTxt2 : MonoBehaviour
{
    private void Start()
    {
    }

    private void Update()
    {
        gameObject.GetComponent<Text>().text = "score :" + Player2.ScoreP2;
    }
}
