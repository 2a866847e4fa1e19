using UnityEngine;

namespace Vuforia
{
    /// <summary>
    /// A custom handler that implements the HideExcessAreaBehaviour functionalities
    /// </summary>
    public class HideExcessAreaBehaviour : HideExcessAreaAbstractBehaviour
    {
   
    }
}
