// Stand-in for the OS's part: launches MainActivity as the launcher or a notification tap does, delivers a push or a token, then runs the screen on stdin/stdout.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Host;
using DaldaRex.Droid;
using Firebase.Iid;

var extras = new List<string>();
var push = new List<string>();
string token = null;
for (var i = 0; i < args.Length; i++)
{
    switch (args[i])
    {
        case "--extra" when i + 1 < args.Length:
            extras.Add(args[++i]);
            break;
        case "--token" when i + 1 < args.Length:
            token = args[++i];
            break;
        case "--push":
            while (i + 1 < args.Length && !args[i + 1].StartsWith("--"))
                push.Add(args[++i]);
            break;
        default:
            Console.Error.WriteLine("usage: AndroidHost [--extra key=value]... [--push key=value...] [--token T]");
            return 2;
    }
}

var phone = Phone.Boot();
phone.Launch(WithExtras(new Intent(Android.App.Application.Context, typeof(MainActivity)), extras));
if (token != null)
{
    FirebaseInstanceId.Instance.Token = token;
    phone.RunService(() => new MyFirebaseIIDService().OnTokenRefresh());
}
if (push.Count > 0)
{
    var message = WithExtras(new Intent("com.google.firebase.MESSAGING_EVENT"), push);
    phone.RunService(() => new MyFirebaseMessagingService().HandleIntent(message));
}
Console.Write(phone.Screen.Render());
string line;
while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
{
    try
    {
        Console.Write(phone.Screen.Do(line));
    }
    catch (ArgumentException e)
    {
        Console.WriteLine("? " + e.Message);
    }
}
phone.Shutdown();
return 0;

static Intent WithExtras(Intent intent, List<string> pairs)
{
    foreach (var pair in pairs)
    {
        var eq = pair.IndexOf('=');
        if (eq > 0)
            intent.PutExtra(pair.Substring(0, eq), pair.Substring(eq + 1));
    }
    return intent;
}
