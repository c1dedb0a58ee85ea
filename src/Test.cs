/*
 * Each frame logs whether npcobj lies right or left of playobj's facing. At start it also sorts a
 * list of floats and logs the magnitude of the largest value.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class Test : MonoBehaviour
{
    private List<float> tmpRight = new List<float>();
    private List<float> tmpLeft = new List<float>();
    public GameObject playobj;
    public GameObject npcobj;
    public GameObject objl;


    private void Start()
    {
        tmpRight.Add(-0.5f);
        tmpRight.Add(-0.4f);
        tmpRight.Add(-0.1f);
        tmpRight.Add(-0.2f);
        tmpRight.Add(-0.3f);
        tmpRight.Add(-0.6f);

        Debug.Log("===="+tmpRight[0]);
        recent();
    }

    //方向
    public void gongjifangxiang(Transform play, Transform npc)
    {
        // With forward (0,0,1) and the NPC at +x, the cross product is (0,1,0), so y > 0 means
        // right; zero, as straight ahead or behind, falls to left.
        Vector3 pnFx = Vector3.Cross(play.forward, (npc.position - play.position));
        if(pnFx.y > 0)
        {
            Debug.Log("右");
        }
        else
        {
            Debug.Log("左");
        }
        objl.transform.position = pnFx;
    }


    void recent()
    {
        if(tmpRight.Count != 0)
        {
            // Exchange sort into descending order, so the six values end as -0.1, -0.2, … -0.6.
            for (int i = 0; i < tmpRight.Count; i++)
            {
                for (int j = i+1; j < tmpRight.Count; j++)
                {
                    if (tmpRight[i] < tmpRight[j])
                    {
                        float temp = tmpRight[i];
                        tmpRight[i] = tmpRight[j];
                        tmpRight[j] = temp;
                    }
                }
            }
        }
        // Index 0 now holds -0.1, logged as 0.1; an empty list would throw here, since the Count
        // check guards only the sort.
        Debug.Log("dddaaaaaaaaaa=====" + Mathf.Abs(tmpRight[0]));
    }
    void Update()
    {
        gongjifangxiang(playobj.transform, npcobj.transform);
    }
}
