/*
 * Scrolls the main texture's vertical offset upward in steps of 0.1, starting from 0.1, and stops
 * once the offset passes 1.1.
 */
using UnityEngine;



public class ItemFlash : MonoBehaviour {
    public float Xixhu;
    public float TimeFlash;
    bool ISstart = true;
    void Start() {
        Xixhu = 0;
    }

    void Update() {
        if (ISstart) {
            TimeFlash += Time.deltaTime;
            // At most one step per frame, each after more than 0.017 seconds have built up, so low
            // frame rates slow the scroll.
            if (TimeFlash > 0.017f) {
                Xixhu += 0.1f;
                if (Xixhu < 1.1f) {
                    GetComponent<Renderer>().GetComponent<Renderer>().material.SetTextureOffset("_MainTex", new Vector2(0, Xixhu));
                    TimeFlash = 0;
                }
                if (Xixhu > 1.1f) {
                    ISstart = false;
                }

            }
        }

    }
}
