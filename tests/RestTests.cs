using System.Collections.Generic;
using System.IO;
using StandIn;
using UnityEngine;
using Xunit;

/// <summary>
/// The debug upload as the Sky scene holds it: ConfigManager registers the debug commands and
/// HTTPManager adds MS_Upload_Debug; the command "#U" typed into MSDebug sends Debug.txt to the
/// server that FileConfig.SERVER_URL names (here the stand-in server).
/// </summary>
public class RestTests
{
    static readonly string Root = Path.Combine(Path.GetTempPath(), "rest-tests-" + System.Guid.NewGuid().ToString("N"));

    static RestTests()
    {
        // The run's own folders, unless another test class has set them already.
        foreach (string name in new[] { "UNITY_DATA_PATH", "UNITY_PERSISTENT_DATA_PATH" })
            if (string.IsNullOrEmpty(System.Environment.GetEnvironmentVariable(name)))
                System.Environment.SetEnvironmentVariable(name, Path.Combine(Root, name));
    }

    [Fact]
    public void DebugUploadCommandSendsDebugFileAndDeletesItWhenTheServerSaysOk()
    {
        string www = Path.Combine(Root, "www");
        Directory.CreateDirectory(Path.Combine(www, "v1/sys"));
        File.WriteAllText(Path.Combine(www, "v1/sys/upload_debug.json"), "{\"ret_code\":\"0\",\"err_msg\":\"ok\"}");
        using (StandInServer server = new StandInServer(www))
        {
            TestEngine.FreshStart();
            HostExample.CreateStartObject("ConfigManager", new Dictionary<string, string>());
            HostExample.CreateStartObject("HTTPManager", new Dictionary<string, string>());
            FileConfig.SERVER_URL = "127.0.0.1:" + server.Port;
            string debugFile = FileConfig.GetPath() + "/Debug.txt";
            File.WriteAllText(debugFile, "log lines");
            // A command that fails is logged, and the next one still runs.
            HostExample.Deliver("@debug #T abc");
            HostExample.Deliver("@debug #U");
            Assert.True(EngineLoop.RunUntil(() => !File.Exists(debugFile), 3000));
        }
    }
}
