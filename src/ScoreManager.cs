/*
 * Every frame, writes "score :" followed by Player1.ScoreP1 into this object's Text.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreManager : MonoBehaviour
{
    public bool isTrue;

    private void Start()
    {
    }

    private void Update()
    {
        gameObject.GetComponent<Text>().text = "score :" + Player1.ScoreP1;
    }
}
