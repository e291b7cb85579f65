/*
 * Two separate stopwatches, toggled by D for red and F for blue. While one runs it shows elapsed
 * seconds with one decimal, e.g. 12.34 as "12.3". Stopping copies that reading to the first label
 * and resets the live label to "0".
 */
using TMPro;
using UnityEngine;

public class StopWatch : MonoBehaviour
{
	private bool redrunning;
	private bool bluerunning;
	
	private float redTimer;
	private float blueTimer;

	public TextMeshPro text_redTimer1;
	public TextMeshPro text_redTimer2;
	public TextMeshPro text_blueTimer1;
	public TextMeshPro text_blueTimer2;

	private int redLastTimer = 0;
	private int blueLastTimer = 0;

	// Use this for initialization
	void Start()
	{
		text_redTimer1.text = "0";
		text_redTimer2.text = "0";
		text_blueTimer1.text = "0";
		text_blueTimer2.text = "0";
;		redrunning = false;
		bluerunning = false;
		redTimer = 0.0f;
		blueTimer = 0.0f;

		redLastTimer = 0;
		blueLastTimer = 0;
	}
	
	// Update is called once per frame
	void Update()
	{
		if (Input.GetKeyDown(KeyCode.D))
		{
			RedStopWatch();
		}
		if (Input.GetKeyDown(KeyCode.F))
		{
			BlueStopWatch();
		}
		
		if (redrunning)
		{
			redTimer += Time.deltaTime;
			text_redTimer2.text = redTimer.ToString("#0.0");
		}
		
		if (bluerunning)
		{
			blueTimer += Time.deltaTime;
			text_blueTimer2.text = blueTimer.ToString("#0.0");
		}
				
	}
   void RedStopWatch()
	{
	 if(redrunning)
	 {
	  redrunning=false;
	  // Copies the displayed text, not redTimer, so the stored result is the rounded reading from
	  // the last frame.
	  text_redTimer1.text=text_redTimer2.text;
	  text_redTimer2.text = "0";
	 }
	 else
	 {
	  redrunning=true;
	  // Every start begins again from zero; a stopped timer cannot be resumed.
	  redTimer=0.0f;
	 }
	}
	
	void BlueStopWatch()
	{
		if (bluerunning)
		{
			bluerunning = false;
			text_blueTimer1.text = text_blueTimer2.text;
			text_blueTimer2.text = "0";
		}
		else
		{
			bluerunning = true;
			blueTimer = 0.0f;
		}
	}
}
