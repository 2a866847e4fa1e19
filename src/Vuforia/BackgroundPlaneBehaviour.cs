using UnityEngine;

namespace Vuforia
{
    /// <summary>
    /// A custom handler that implements the BackgroundPlaneBehaviour functionalities
    /// </summary>
    public class BackgroundPlaneBehaviour : BackgroundPlaneAbstractBehaviour
    {

    }
}
