/*
 * Launches a photo item along a spline whose waypoints and speed depend on a supplied speed value.
 * startState must run before startMove: it captures the path, detaches the carrier object, hides
 * the upload prompt and removes FlyPhotoEventSlide from the manager. startMove then reshapes the
 * path, queues the item and starts the spline.
 */
using UnityEngine;

public class IS_PotoMove : ItemStoryStateConrtoller {
    private SWS.splineMove spline;
    private GameObject Pathobj;
    public override void endState() {
        Destroy(GetComponent<IS_PotoMove>());
    }

    public override void startState() {
        // The path is read before detaching, from the item's parent, which holds the splineMove.
        Pathobj = transform.parent.GetComponent<SWS.splineMove>().pathContainer.gameObject;
        // Unparents the carrier (the item's parent); Unity keeps its world position.
        gameObject.transform.parent.gameObject.transform.parent = null;
        spline = gameObject.transform.parent.gameObject.GetComponent<SWS.splineMove>();
        UIMainPlanManager.Instance.UItishi.transform.FindChild("ButtonPhotoUP").gameObject.SetActive(false);
        Destroy(ItemStoryManager.Instance.GetComponent<FlyPhotoEventSlide>());
    }

    public void startMove(float speed) {
        // For example, speed 1500 gives 3, so each moved waypoint gains 1 on z and 0 on y, and the
        // spline speed rises by 3.
        float TuluLength = speed / 500;
        // Index 0 is skipped, so the starting waypoint stays where it is.
        for (int i = 1; i < Pathobj.GetComponent<SWS.PathManager>().waypoints.Length; i++) {
            Vector3 ThisV = Pathobj.GetComponent<SWS.PathManager>().waypoints[i].transform.localPosition;
            ThisV.z += TuluLength - 2;
            ThisV.y += TuluLength - 3;
            Pathobj.GetComponent<SWS.PathManager>().waypoints[i].transform.localPosition = ThisV;

        }

        // Queued here; ItemEndMoveB.DeleteLujing dequeues one entry when a flight ends.
        ItemStoryManager.Instance.PhotoItemQueueMove.Enqueue(spline.transform.FindChild("PhotoItem").GetComponent<ItemStory>());
        spline.speed += TuluLength;
        spline.StartMove();
        spline.Pause(0);
        spline.Resume();
        UIMainPlanManager.Instance.UItishi.GetComponent<Uploadtheprompt>().UItishiOBj[4].SetActive(false);
        Distributemessages.Instance.isPhotoBack = false;
        // GetInt returns 0 when UPLOAD2 was never saved, so uploading starts at once in that case
        // too.
        if (PlayerPrefs.GetInt("UPLOAD2") == 0) {

            Distributemessages.Instance.PhotographUpload();
        }
    }

}
