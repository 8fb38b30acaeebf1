/*
 * Shows guide steps one at a time: displaying resets to the first step, each correct sigil moves
 * on one step, and passing the last step hides the whole guide.
 */
using UnityEngine;

public class ctl_first_guide : MonoBehaviour
{
    public GameObject[] guideSteps;

    private int currentStep = 0;

    public void displayFirstGuidePanel()
    {
        currentStep = 0;
        gameObject.SetActive(true);
        showCurrentStep();
    }

    public void inputCorrectSigil()
    {
        currentStep++;
        if (currentStep >= guideSteps.Length)
        {
            gameObject.SetActive(false);
            return;
        }
        showCurrentStep();
    }

    void showCurrentStep()
    {
        for (int i = 0; i < guideSteps.Length; i++)
        {
            guideSteps[i].SetActive(i == currentStep);
        }
    }
}
