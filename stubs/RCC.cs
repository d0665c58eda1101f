// Replacement for the car-controller asset's camera parts (on no registry), written from their
// callers in src/ (PickupTrigger, PickupTrigger1, ChildrenTest, ChildrenTest1, ChildrenManager,
// DropCheck, DropCheck1, InGameUiController). The driving itself is not rebuilt.
using UnityEngine;

/// <summary>Holds the camera views as its children; ChangeCamera shows view number cameraChangeCount.</summary>
public class RCCCamManager : MonoBehaviour
{
    public int cameraChangeCount;

    public void ChangeCamera()
    {
        int view = cameraChangeCount >= 0 && cameraChangeCount < transform.childCount ? cameraChangeCount : 0;
        for (int i = 0; i < transform.childCount; i++) transform.GetChild(i).gameObject.SetActive(i == view);
    }
}

/// <summary>The player camera's sounds.</summary>
public class RCCCarCamera : MonoBehaviour
{
    public AudioClip HornSound;
    public AudioClip ButtonActionSound1;
}

/// <summary>Marks the player's bus.</summary>
public class RCCCarCameraConfig : MonoBehaviour { }
