using System;
using UnityEngine;
using System.Reflection;
using System.Linq;
using System.Collections.Generic;

namespace Vuforia
{
/// <summary>
/// In Awake, invokes every instance method declared on this type that carries FactorySetter.
/// </summary>
public class ComponentFactoryStarterBehaviour: MonoBehaviour
{
    void Awake()
    {
        // DeclaredOnly scans only methods declared directly on the runtime type, both public and
        // non-public.
        var methods = GetType().GetMethods(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly).ToList();
        methods.AddRange(GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly));
        foreach(var method in methods)
        {
            var attributes = method.GetCustomAttributes(true);
            foreach(var attribute in attributes)
            {
                if(attribute is FactorySetter)
                {
                    // A tagged method must take no parameters and return void. This CreateDelegate
                    // overload throws on a mismatch rather than returning null.
                    var action = Delegate.CreateDelegate(typeof(Action), this, method) as Action;
                    if(action != null)
                        action();
                }
            }
        }
    }

    /// <summary>
    /// Function used to establish the desired IBehaviourComponentFactory to be used to instantiate Vuforia behaviour-derived components.
    /// </summary>
    /// <remarks>
    /// Version-dependent behavioural behaviours require IBehaviourComponentFactory implementations to be set. This is accomplished by
    /// setting the value of IBehaviourComponentFactory.Instance to a derived factory for the desired SDK. The earliest possible time
    /// for this to occur is during the Awake() function of an scene's initializing behaviour.
    /// </remarks>
    [FactorySetter]
    void SetBehaviourComponentFactory()
    {
        Debug.Log("Setting BehaviourComponentFactory");

        // Use VuforiaBehaviourComponentFactory to create Vuforia components that are defined according to this SDK Version
        BehaviourComponentFactory.Instance = new VuforiaBehaviourComponentFactory();
    }
}
}
