// Stand-in for the OS's part: launches MainActivity as the launcher or a notification tap does, delivers a push or a token, then runs the screen on stdin/stdout (and pushes typed as "push key=value ...").
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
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
    Push(push);
Console.Write(phone.Screen.Render());
string line;
while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
{
    try
    {
        // "push key=value ..." hands a push to the running app; a value runs up to the next key.
        if (line.StartsWith("push "))
        {
            Push(Regex.Matches(line.Substring(5), @"\w+=.*?(?=\s+\w+=|$)").Select(m => m.Value).ToList());
            Console.Write(phone.Screen.Render());
        }
        else
            Console.Write(phone.Screen.Do(line));
    }
    catch (ArgumentException e)
    {
        Console.WriteLine("? " + e.Message);
    }
}
phone.Shutdown();
return 0;

void Push(List<string> pairs)
{
    var message = WithExtras(new Intent("com.google.firebase.MESSAGING_EVENT"), pairs);
    phone.RunService(() => new MyFirebaseMessagingService().HandleIntent(message));
}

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
