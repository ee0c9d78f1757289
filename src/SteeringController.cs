/*
 * Sets the static RCCCarControllerV2.SteeringDraw flag to true while this component is enabled and
 * false when disabled.
 */
using UnityEngine;
public class SteeringController : MonoBehaviour
{
    void Start()
    {
        
    }
    // Update is called once per frame
    void Update()
    {
        
    }
    void OnEnable()
    {
        RCCCarControllerV2.SteeringDraw = true;

    }

    void OnDisable()
    {
        RCCCarControllerV2.SteeringDraw = false;
    }
}
