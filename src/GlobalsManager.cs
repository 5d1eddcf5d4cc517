/*
 * Singleton holding global flags; its Awake sets UseLogging once, from LogAlways or from a debug
 * build.
 */
using UnityEngine;

public class GlobalsManager : Singleton<GlobalsManager>
{

    #region public variables
    /// <summary>
    /// Determines whether we want to log outside of the Debug.isDebugBuild flag, set this to false for outside build testing.
    /// </summary>
    public bool LogAlways = false;
    #endregion

    #region public properties
    /// <summary>
    /// Other classes can only read this. It is set in Awake, so changing LogAlways afterwards has
    /// no effect on it.
    /// </summary>
    public bool UseLogging
    {
        get;
        protected set;
    }
    #endregion

    #region Unity methods
    void Awake()
    {
        OnAwake();
        //Are we in a debug build or otherwise made to log no matter what Debug state
        UseLogging = (LogAlways || Debug.isDebugBuild);
    }
    #endregion
}
