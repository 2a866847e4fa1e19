using UnityEngine;

namespace Vuforia
{
    /// <summary>
    /// A custom handler that implements the CylinderTargetBehaviour functionalities
    /// </summary>
    public class CylinderTargetBehaviour : CylinderTargetAbstractBehaviour
    {

  
    }
}
