/*
 * Each time this object is enabled, the assigned child object is switched back on.
 */
using UnityEngine;

public class EnablingPlatform : MonoBehaviour
{
    public GameObject childObj;
    void OnEnable()
    {
        childObj.SetActive(true);
    }
}
