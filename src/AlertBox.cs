/*
 * Shows a one-button message panel: Setup fills the three texts, stores the button action and
 * activates the object, which runs OnEnable to bind the button to DoAction; only the action "ok"
 * hides the panel again, so any other action leaves it showing.
 */
using UnityEngine;
using System;
using Zalrotro;
using UnityEngine.UI;

public class AlertBox : MonoBehaviour
{

    public Text titleTxt;
    public Text descTxt;
    public Text btnTxt;
    public Button actionBtn;

	public string actionOfBtn = string.Empty;

	private void OnEnable()
    {

        // Clearing first keeps repeated enables from stacking duplicate handlers.
        actionBtn.onClick.RemoveAllListeners();

        actionBtn.onClick.AddListener(() => {

            DoAction();


        });
    }


    private void OnDisable()
    {

        actionBtn.onClick.RemoveAllListeners();


    }



    public void Setup(string title, string des, string btnString, string action = "ok")
    {
        titleTxt.text = title;

        descTxt.text = des;

        btnTxt.text = btnString;

        actionOfBtn = action;
        gameObject.SetActive(true);
    }

	private void DoAction()
    {
        if (actionOfBtn.Equals("ok"))
        {
            gameObject.SetActive(false);
        }
    }

}
