/*
 * A UI component that adds nothing to UIBase's message handling.
 */
using UnityEngine;
public class GuideBase:UIBase
{


}
