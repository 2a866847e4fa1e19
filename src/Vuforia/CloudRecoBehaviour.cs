using UnityEngine;

namespace Vuforia
{
    /// <summary>
    /// A custom handler that implements the CloudRecoBehaviour functionalities
    /// </summary>
    public class CloudRecoBehaviour : CloudRecoAbstractBehaviour
    {
    
    }
}
