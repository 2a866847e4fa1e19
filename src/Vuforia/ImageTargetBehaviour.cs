using UnityEngine;

namespace Vuforia
{
    /// <summary>
    /// A custom handler that implements the ImageTargetBehaviour functionalities
    /// </summary>
    public class ImageTargetBehaviour : ImageTargetAbstractBehaviour
    {

    }
}
