/*
 * Dice object for both sides. A click fires the animator's "new" trigger, and a roll method picks
 * a random face, moves Player2.itemIndex or Player1.itemindexAi by the roll, and sets a dice flag
 * in AppController. If the move would pass 100, a handler runs a second later that clears the flag
 * and calls Player2.lateCall or Player1.funForP2. An accepted face is kept in
 * AppController.RandomMoveSpr and shown again on re-enable.
 */
using System;
using UnityEngine;

public class RandomMoveFor2 : MonoBehaviour
{
    public Sprite[] diceImg;

    public GameObject fingerAnim;

    private void OnEnable()
    {
        // A null RandomMoveSpr leaves the renderer's current sprite unchanged.
        if (AppController.RandomMoveSpr != null)
        {
            GetComponent<SpriteRenderer>().sprite = AppController.RandomMoveSpr;
        }
    }

    private void Start()
    {
        AppController.RandomMoveSpr = null;
    }

    private void Update()
    {
        // Clicks are ignored while a dialogue is open.
        if (Utility.isClicked_2D(GetComponent<Collider2D>()) && !AppController._isDialogue)
        {
            GetComponent<Animator>().SetTrigger("new");
        }
    }

    private void randmNum()
    {
        // Integer Range excludes the upper bound, so diceNum runs from 0 to Length-1. With six
        // faces, rolls run from 1 to 6.
        int diceNum = UnityEngine.Random.Range(0, this.diceImg.Length);
        gameObject.GetComponent<SpriteRenderer>().sprite = this.diceImg[diceNum];
        Debug.Log(Player2.itemIndex + "itemindexplyer2");
        Debug.Log(Player2.itemIndex + diceNum);
        // The roll is diceNum + 1. From square 97, rolls 1 to 3 move and 4 or more forfeit the turn,
        // so 100 is never passed.
        if (Player2.itemIndex + diceNum + 1 <= 100)
        {
            AppController.RandomMoveSpr = this.diceImg[diceNum];
            Player2.itemIndex = Player2.itemIndex + 1 + diceNum;
            AppController.isDiceforP1 = true;
        }
        else
        {
            // Invoke looks the method up by name, so renaming Fun breaks this call without a
            // compile error.
            Invoke("Fun", 1f);
        }
    }

    private void Fun()
    {
        AppController.isDiceforP1 = false;
        GameObject.Find("MainPlayer").GetComponent<Player2>().lateCall();
    }

    private void AnimLayerUp()
    {
        // Order 2 draws the die above sprites with lower orders in its sorting layer.
        // AnimLayerDown resets it to 0 and hides fingerAnim.
        gameObject.GetComponent<SpriteRenderer>().sortingOrder = 2;
    }

    private void AnimLayerDown()
    {
        this.fingerAnim.SetActive(false);
        gameObject.GetComponent<SpriteRenderer>().sortingOrder = 0;
    }

    /// <summary>
    /// Mirrors randmNum for the other side: it moves Player1.itemindexAi, sets isDiceforP2 and
    /// defers to FUn2 when 100 would be passed.
    /// </summary>
    public void randmNum1()
    {
        int diceNum = UnityEngine.Random.Range(0, this.diceImg.Length);
        gameObject.GetComponent<SpriteRenderer>().sprite = this.diceImg[diceNum];
        Debug.Log(Player1.itemindexAi + "itemindexAi");
        Debug.Log(Player1.itemindexAi + diceNum);
        if (Player1.itemindexAi + diceNum + 1 <= 100)
        {
            AppController.RandomMoveSpr = this.diceImg[diceNum];
            Player1.itemindexAi = Player1.itemindexAi + 1 + diceNum;
            AppController.isDiceforP2 = true;
        }
        else
        {
            // The string must match FUn2's exact casing.
            Invoke("FUn2", 1f);
        }
    }

    private void FUn2()
    {
        AppController.isDiceforP2 = false;
        GameObject.Find("playerAI").GetComponent<Player1>().funForP2();
    }

    private void soundP1()
    {
        // Skips playback when music is off or the clip is already playing, so repeated calls don't
        // restart it.
        if (AppController.isMusic && !GetComponent<AudioSource>().isPlaying)
        {
            GetComponent<AudioSource>().Play();
        }
    }
}
