/*
 * Holds the static debug command table mapping one-letter keys to MSDebugCommand objects; start
 * fills it, and since the keys persist, start may run only once.
 */
using System.Collections.Generic;

public class DebugConfig
{
    public static Dictionary<string, MSDebugCommand> command = new Dictionary<string, MSDebugCommand>();

    public void start()
    {
        command.Add("U", new MSDebugCommand_UpdataLog());
        command.Add("C", new MSDebugCommand_Clear());
        command.Add("S", new MSDebugCommand_SendHttp());
        command.Add("G", new MSDebugCommand_InptGPS());
        command.Add("T", new MSDebugCommand_TuodongMoveSpeed());
    }
}
