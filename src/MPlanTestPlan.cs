/*
 * A plan whose Start runs an empty thousand-step loop and whose Update does nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class MPlanTestPlan : AbstractMPlan
{

    public GameObject panel;
    void Start()
    {

        for (int i = 0; i < 1000; i++)
        {
    
        }
    }

    void Update()
    {

    }
}
