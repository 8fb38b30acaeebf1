/*
 * Shows a question with five answer texts on a fading panel, and passes the player's choice,
 * numbered 1 to 5, to the linked guide talk controller's answerQuestion01.
 */
using UnityEngine;
using UnityEngine.UI;


public class ctl_question_panel : MonoBehaviour
{
	public ctl_guide_talk talkCTL;
	/// <summary>
	/// Must hold at least five Text entries, because setupQuestionDisplay writes indexes 0 through
	/// 4 without a length check.
	/// </summary>
	public Text[] text_answer_ary;
	public Text text_question_content;

	public void setupQuestionDisplay( string q, string a01, string a02, string a03, string a04, string a05 )
	{
		text_question_content.text = q;
		text_answer_ary[0].text = a01;
		text_answer_ary[1].text = a02;
		text_answer_ary[2].text = a03;
		text_answer_ary[3].text = a04;
		text_answer_ary[4].text = a05;

		transform.GetComponent<ui_panel_fade>().enabelPanel();
	
	}

	/// <summary>
	/// The five parameterless wrappers each pass one fixed answer number, from 1 to 5, through
	/// answerQuestion.
	/// </summary>
	public void answer01()
	{

		answerQuestion(1);
	}
	public void answer02()
	{

		answerQuestion(2);
	}
	public void answer03()
	{

		answerQuestion( 3 );
	}
	public void answer04()
	{
		answerQuestion( 4 );
	}
	public void answer05()
	{

		answerQuestion( 5 );
	}

	void answerQuestion( int a )
	{
		talkCTL.answerQuestion01( a );
	}
}
