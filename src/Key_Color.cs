using Elvilor.LitJson;
using UnityEngine;

public class Key_Color{

}
