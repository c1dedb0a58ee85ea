/*
 * An empty MonoBehaviour base class, used here as the parent of MPlanTestPlan.
 */
using UnityEngine;

public class AbstractMPlan : MonoBehaviour
{
}
