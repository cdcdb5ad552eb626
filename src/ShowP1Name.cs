/*
 * Every frame, copies player one's or player two's name from AppController into this Text, with
 * isTrue choosing which. An empty name also activates the matching Player1 or player2 object.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowP1Name : MonoBehaviour
{
    public bool isTrue;

    public GameObject Player1;

    public GameObject player2;

    private void Start()
    {
        Debug.Log(AppController.player1Name);
    }

    private void Update()
    {
        if (this.isTrue)
        {
            // This only switches the object on, so it stays active after a name has once been
            // empty. A null name does not equal string.Empty.
            if (AppController.player1Name == string.Empty)
            {
                this.Player1.SetActive(true);
            }
            GetComponent<Text>().text = AppController.player1Name;
        }
        else
        {
            if (AppController.player2Name == string.Empty)
            {
                this.player2.SetActive(true);
            }
            GetComponent<Text>().text = AppController.player2Name;
        }
    }
}
