/*
 * Singleton logger that writes to the Unity console only when GlobalsManager allows logging, and
 * formats the message with string.Format when fields are given.
 */
using UnityEngine;

public class DebugManager : Singleton<DebugManager>
{

    #region Unity methods
    void Awake()
    {
        OnAwake();
    }
    #endregion

    /// <summary>
    /// Logs a debug class event along with an optional number of fields to substitute.
    /// </summary> 
    public void Log(string message, params object[] fields)
    {
        //Early out if we don't want any logging
        if (!Singleton<GlobalsManager>.Instance.UseLogging)
        {
            return;
        }

        // Both branches below overwrite this value, so it is never logged.
        string output = "oops";

        //If we have no fields, just log the raw message
        if (fields == null || fields.Length == 0)
        {         
            // Braces in a message with no fields are logged as written, because string.Format is
            // skipped.
            output = message;
        }
        else
        {
            //If we have fields, substitue with string.Format()
            output = string.Format(message, fields);
        }

        Debug.Log(output);
    }
}
