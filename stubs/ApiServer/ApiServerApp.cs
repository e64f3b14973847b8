// Stand-in for the app's REST back end and SignalR hub (replaces the real server; in-memory data)
// Hub /chatHub, images /img/{name}. REST under /api/ (GET suffixes in braces, ? = may be empty; POST bodies are the client's request classes):
// MUsers: GetAndroidiOSVersion/{platform?} | POST RegisterMobUser, LoginMobUser, Forgotpassword, ResetPassword
// Home: GetCategories/{userId?} | GetTestDef | POST MarkFevoritesItem
// Category: GetSubCategoriesByCatId/{catId}/{userId?} | GetTopTestdefAllSubCat/{catId?}    SubCategory: GetTestBySubCatId/{subCatId}/{userId?}
// Test: GetQuestionAns/{userId}/{tDefId?} | POST InsertTestSummary          Profile: GetUserProfile/{userId?} | POST UpdateProfile
// Share: GetShareSpread/{tDefId?} | GetFacebookSharing/{userId}/{tDefId?}
// TestCompletion: GetTestCompletionText/{tDefId?} | GetTestCompletionPopularSubcategory/{tDefId?} | GetTestCompletionPopularTestDef/{tDefId?}
// PushNotification: POST InsertPushNotificationToken
// MyFavs: GetFavoriteCategory/{userId?} | GetAllFavoriteCategories/{userId?} | GetFavSubCategory/{userId?} | GetAllFavoriteSubCategories/{userId?}
// MyMessages: GetSearchUser/{userId}/{text?} | GetFavsUser/{userId?} | GetUserChat/{me}/{other?} | GetChatHistory/{userId?} | GetUserChatPro/{userId?}
//   GetMessageCount/{userId?} | GetBlockedUsers/{userId?} | POST MarkFavUnFavUsers, GroupChat, MarkFavMessageGroup,
//   MarkRestrictedUser, MarkChatFlag, MarkReadUnReadMessage
// Surveys: GetMySurveys/{userId?}
// MyDiscussion: GetDiscussionMessage/{catId}/{subCatId}/{tDefId}/{customId}/{userId?} | GetDiscussionBlockFlag/{signId}/{otherId?}
//   GetMenuDiscussions/{userId?} | GetAllUsers/{userId?} | GetSearchInviteUser/{userId}/{text?} | GetInvitationDiscussionList/{userId?}
//   POST InsertMyDiscussionMessage, InsertMyDiscussionResponse, MarkDiscussionFlag, MarkResponseFlag, CreateCustomDiscussion,
//   AcceptDeclineInvitation, SendInviteDiscussion, SendInviteByNotification
using System.Collections;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace DaldaRex.ApiServer;

public static class ApiServerApp
{
    const string OK = "200", NoRecord = "404", BadLogin = "401", Invalid = "400";
    static readonly byte[] Png = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mNk+M9QDwADhgGAWjR9awAAAABJRU5ErkJggg==");

    static object R(string code, string msg, bool blockFlag = false, long messageId = 0, long responseId = 0, long chatId = 0) =>
        new { ResponseCode = code, ResponseMessage = msg, BlockFlag = blockFlag, MessageId = messageId, ResponseId = responseId, ChatId = chatId };
    static Dictionary<string, object> Env(string key, IList items, string none) =>
        new() { ["responseCode"] = items.Count > 0 ? OK : NoRecord, ["responseMessage"] = items.Count > 0 ? "Success" : none, [key] = items };
    static string V(HttpContext c, string key) => c.Request.RouteValues.TryGetValue(key, out var v) ? v?.ToString() ?? "" : "";
    static int N(HttpContext c, string key) => int.TryParse(V(c, key), out var n) ? n : 0;
    static string Logo(HttpContext c, string name) => string.IsNullOrEmpty(name) ? "" : $"{c.Request.Scheme}://{c.Request.Host}/img/{name}";
    static string Digits(string s) => new((s ?? "").Where(char.IsDigit).ToArray());
    static bool Has(string a, string b) => a?.Contains(b, StringComparison.OrdinalIgnoreCase) == true;

    public static WebApplication Create(string[] args)
    {
        var builder = WebApplication.CreateBuilder(args);
        builder.Logging.SetMinimumLevel(LogLevel.Warning).AddFilter("Microsoft.Hosting.Lifetime", LogLevel.Information);
        builder.Services.AddSignalR();
        // All data comes from seed.json and lives only in memory, so every registration, chat,
        // answer and token is lost when the stub stops.
        var s = Store.Load(Path.Combine(Path.GetDirectoryName(typeof(ApiServerApp).Assembly.Location), "seed.json"));
        builder.Services.AddSingleton(s);
        var app = builder.Build();

        app.Use(async (c, next) =>
        {
            var auth = c.Request.Headers.Authorization.ToString().Trim();
            var token = auth.StartsWith("bearer", StringComparison.OrdinalIgnoreCase) ? auth[6..].Trim() : auth;
            bool known;
            lock (s) known = token == "" || s.Tokens.ContainsKey(token);
            if (known || !c.Request.Path.StartsWithSegments("/api")) { await next(); return; }
            var r = R(BadLogin, "Your session is not valid. Please sign in again.");
            await c.Response.WriteAsJsonAsync(new { ResponseCode = BadLogin, ResponseMessage = "Your session is not valid. Please sign in again.", ResponseStatus = r, Responses = r }, Store.Json);
        });
        app.MapHub<ChatHub>("/chatHub");
        // Every image name gets the same fixed PNG bytes, so all pictures in the app look alike
        // against this stub.
        app.MapGet("/img/{name}", () => Results.File(Png, "image/png"));
        var api = app.MapGroup("/api");

        IResult Run(Func<object> f)
        {
            lock (s)
            {
                try { return Results.Json(f(), Store.Json); }
                catch (Exception e) { return Results.Json(R("500", e.Message), Store.Json); }
            }
        }
        void Get(string route, Func<HttpContext, object> f) => api.MapGet(route, (HttpContext c) => Run(() => f(c)));
        void Post<T>(string route, Func<HttpContext, T, object> f) where T : class => api.MapPost(route, async (HttpContext c) =>
        {
            T body = null;
            try { body = await JsonSerializer.DeserializeAsync<T>(c.Request.Body, Store.Json); } catch (JsonException) { }
            return body == null ? Run(() => R(Invalid, "The request could not be read.")) : Run(() => f(c, body));
        });
        User ByEmail(string e) => string.IsNullOrWhiteSpace(e) ? null : s.Users.Find(u => string.Equals(u.EmailId, e.Trim(), StringComparison.OrdinalIgnoreCase));
        int IsFav(string user, int cat, int sub) => s.Favs.Contains((user, cat, sub)) ? 1 : 0;
        object TestRow(HttpContext c, TestDef t) => new { t.Id, t.SubCatId, t.TestName, t.TestCode, LogoName = Logo(c, t.Logo) };
        List<object> Tests(HttpContext c, Func<TestDef, bool> match) => s.Seed.Tests.Where(match).OrderByDescending(t => t.Top).Select(t => TestRow(c, t)).ToList();
        SubCategory Sub(int id) => s.Seed.SubCategories.Find(x => x.Id == id);
        IEnumerable<User> Others(HttpContext c)
        {
            string me = V(c, "userId"), text = V(c, "text").Trim();
            return s.Users.Where(u => u.Id != me && (text == "" || Has(u.FullName, text)));
        }
        object SearchRow(string me, User u) => new { MobUserId = u.Id, u.FirstName, u.LastName, u.ProfileImg, FavEnable = s.FavUsers.Contains((me, u.Id)) ? 1 : 0 };
        object InviteRow(User u) => new { u.FullName, MobUserId = u.Id, IsSelect = false, u.ProfileImg };
        MsgGroup Group(string a, string b, bool create)
        {
            var g = s.Groups.Find(x => (x.A == a && x.B == b) || (x.A == b && x.B == a));
            if (g == null && create) s.Groups.Add(g = new MsgGroup { Id = s.NextId(), A = a, B = b });
            return g;
        }
        // The stub only writes pushes to the console, so nothing reaches a device. The app sees a
        // push only when the host hands one over itself, for example with its "push key=value"
        // command.
        void Push(string to, int type, string from, string title, string body) =>
            Console.WriteLine(s.PushTokens.TryGetValue(to, out var t) && t != ""
                ? $"PUSH to user {to} token {t}: title \"{title}\" data NotificationType={type}, Body={body}, UserId={from}"
                : $"PUSH to user {to} not sent: no device token");
        (string Name, string Logo)? Info(HttpContext c, int cat, int sub, int tdef, long custom)
        {
            if (custom > 0) { var d = s.Customs.Find(x => x.Id == custom); return d == null ? null : (d.Name, Logo(c, s.Seed.CustomDiscussionLogo)); }
            if (tdef > 0) { var t = s.Test(tdef); return t == null ? null : (t.TestName, Logo(c, t.Logo)); }
            if (sub > 0) { var x = Sub(sub); return x == null ? null : (x.SubCatName, Logo(c, x.Logo)); }
            var k = s.Seed.Categories.Find(x => x.Id == cat);
            return k == null ? null : (k.CatName, Logo(c, k.Logo));
        }
        bool Invite(HttpContext c, Invitation i)
        {
            (i.CatId, i.SubCatId, i.TDefId, var custom) = Store.Scope(i.CatId, i.SubCatId, i.TDefId, i.CustomDiscussionId);
            i.CustomDiscussionId = custom;
            if (s.User(i.InvitationUserId) == null || s.User(i.SignId) == null || i.InvitationUserId == i.SignId || Info(c, i.CatId, i.SubCatId, i.TDefId, custom) == null
                || s.Invites.Exists(x => x.InvitationUserId == i.InvitationUserId && !x.Decline && (x.CatId, x.SubCatId, x.TDefId, x.CustomDiscussionId) == (i.CatId, i.SubCatId, i.TDefId, i.CustomDiscussionId)))
                return false;
            i.InviteId = s.NextId(); i.Accept = i.Decline = false;
            s.Invites.Add(i);
            return true;
        }

        // Users and sign-in
        Get("MUsers/GetAndroidiOSVersion/{platform?}", c =>
        {
            var v = s.Seed.Versions.Find(x => string.Equals(x.Platform, V(c, "platform"), StringComparison.OrdinalIgnoreCase));
            if (v == null) return R(NoRecord, "No version is published for this platform.");
            return new { ResponseCode = OK, ResponseMessage = "Success", DeviceVersion = new { v.Id, v.VersionNumber, v.BuildNumber, v.AppUrl } };
        });
        Post<User>("MUsers/RegisterMobUser", (c, u) =>
        {
            if (string.IsNullOrWhiteSpace(u.FirstName) || string.IsNullOrEmpty(u.Password) || (string.IsNullOrWhiteSpace(u.EmailId) && Digits(u.PhoneNo) == ""))
                return R(Invalid, "First name, password and an e-mail address or phone number are required.");
            if (ByEmail(u.EmailId) != null) return R("409", "This e-mail address is already registered.");
            u.Id = s.NextId().ToString(); u.EmailId = u.EmailId?.Trim() ?? ""; u.CreatedOn = DateTime.Now; u.ModifiedOn = null;
            s.Users.Add(u);
            return R(OK, "Your account has been created. Please sign in.");
        });
        Post<LoginRequest>("MUsers/LoginMobUser", (c, l) =>
        {
            var id = l.UserId?.Trim() ?? "";
            var digits = Digits(id);
            var found = id.Contains('@') ? s.Users.FindAll(u => string.Equals(u.EmailId, id, StringComparison.OrdinalIgnoreCase))
                : s.Users.FindAll(u => digits != "" && Digits(u.PhoneNo) == digits);
            var user = found.Find(u => u.Password == l.Password);
            if (user == null) return new { ResponseStatus = R(BadLogin, found.Count == 0 ? "No account matches this e-mail or phone number." : "The password is incorrect.") };
            var token = Guid.NewGuid().ToString("N");
            s.Tokens[token] = user.Id;
            if (!string.IsNullOrEmpty(l.DeviceId)) user.DeviceId = l.DeviceId;
            return new { user.Id, user.FirstName, user.LastName, user.EmailId, user.PhoneNo, user.ProfileImg, Token = token, ResponseStatus = R(OK, "Signed in.") };
        });
        Post<PasswordRequest>("MUsers/Forgotpassword", (c, f) =>
        {
            var u = ByEmail(f.EmailId);
            if (u == null) return R(NoRecord, "No account uses this e-mail address.");
            if (string.IsNullOrWhiteSpace(f.OTP)) return R(Invalid, "The verification code is missing.");
            s.ResetCodes[u.Id] = f.OTP;
            // The stub keeps whatever code the client sent in OTP and prints it here instead of
            // sending any e-mail.
            Console.WriteLine($"MAIL to {u.EmailId}: code {f.OTP}");
            return R(OK, $"A verification code has been sent to {u.EmailId}.");
        });
        Post<PasswordRequest>("MUsers/ResetPassword", (c, f) =>
        {
            var u = ByEmail(f.EmailId);
            if (u == null) return R(NoRecord, "No account uses this e-mail address.");
            if (string.IsNullOrEmpty(f.OTP) || s.ResetCodes.GetValueOrDefault(u.Id) != f.OTP) return R(Invalid, "The verification code is not valid.");
            if (string.IsNullOrEmpty(f.Password)) return R(Invalid, "Enter a new password.");
            u.Password = f.Password; u.ModifiedOn = DateTime.Now; s.ResetCodes.Remove(u.Id);
            return R(OK, "Your password has been changed. Please sign in.");
        });
        Get("Profile/GetUserProfile/{userId?}", c =>
        {
            var u = s.User(V(c, "userId"));
            if (u == null) return new { Dob = DateTime.MinValue, Gender = "", Responses = R(NoRecord, "User not found.") };
            return new
            {
                MobUserId = u.Id, u.FirstName, u.LastName, u.Dob, u.Gender, u.PhoneNo, u.Address, u.ProfileImg, Email = u.EmailId,
                u.ModifiedOn, CreatedOn = (DateTime?)u.CreatedOn, u.ProfileType, Disabled = 0, u.ZipCode, Responses = R(OK, "Success")
            };
        });
        Post<ProfileRequest>("Profile/UpdateProfile", (c, p) =>
        {
            var u = s.User(p.MobUserId);
            if (u == null) return R(NoRecord, "User not found.");
            if (string.IsNullOrWhiteSpace(p.FirstName)) return R(Invalid, "First name is required.");
            var other = ByEmail(p.EmailId);
            if (other != null && other != u) return R("409", "This e-mail address is already registered.");
            u.FirstName = p.FirstName; u.LastName = p.LastName ?? ""; u.Dob = p.Dob; u.Gender = p.Gender; u.EmailId = p.EmailId?.Trim() ?? "";
            u.PhoneNo = p.PhoneNo; u.Address = p.Address; u.ZipCode = p.ZipCode; u.ProfileType = p.ProfileType ?? u.ProfileType; u.ModifiedOn = DateTime.Now;
            if (!string.IsNullOrEmpty(p.ProfileImg)) u.ProfileImg = p.ProfileImg;
            return R(OK, "Your profile has been updated.");
        });
        Post<TokenRequest>("PushNotification/InsertPushNotificationToken", (c, t) =>
        {
            if (s.User(t.UserId) == null) return R(NoRecord, "User not found.");
            if (!string.IsNullOrEmpty(t.Token) || !s.PushTokens.ContainsKey(t.UserId)) s.PushTokens[t.UserId] = t.Token ?? "";
            return R(OK, "Token saved.");
        });

        // Categories, tests, favourites, sharing
        Get("Home/GetCategories/{userId?}", c => s.Seed.Categories.Select(x => new
        {
            x.Id, x.OrgSubId, x.CatName, x.CatCode, LogoName = Logo(c, x.Logo), FavEnable = IsFav(V(c, "userId"), x.Id, 0)
        }).ToList());
        Get("Home/GetTestDef", c => Tests(c, t => t.Top));
        Post<FavoriteRequest>("Home/MarkFevoritesItem", (c, f) =>
        {
            int.TryParse(f.CatId, out var cat);
            int.TryParse(f.SubCatId, out var sub);
            if (sub > 0) cat = Sub(sub)?.CatId ?? 0;
            if (s.User(f.UserId) == null || !s.Seed.Categories.Exists(x => x.Id == cat)) return R(NoRecord, "Item not found.");
            s.Favs.Remove((f.UserId, cat, sub));
            if (f.IsEnable == 1) s.Favs.Add((f.UserId, cat, sub));
            return R(OK, f.IsEnable == 1 ? "Added to your favourites." : "Removed from your favourites.");
        });
        Get("Category/GetSubCategoriesByCatId/{catId}/{userId?}", c => Env("subCategories", s.Seed.SubCategories.Where(x => x.CatId == N(c, "catId")).Select(x => new
        {
            x.Id, x.CatId, x.SubCatName, x.SubCatCode, LogoName = Logo(c, x.Logo), FavEnable = IsFav(V(c, "userId"), x.CatId, x.Id)
        }).ToList(), "No sub-category found."));
        Get("Category/GetTopTestdefAllSubCat/{catId?}", c => Tests(c, t => Sub(t.SubCatId)?.CatId == N(c, "catId")));
        Get("SubCategory/GetTestBySubCatId/{subCatId}/{userId?}", c => Tests(c, t => t.SubCatId == N(c, "subCatId")));
        Get("Test/GetQuestionAns/{userId}/{tDefId?}", c =>
        {
            var t = s.Test(N(c, "tDefId"));
            var me = V(c, "userId");
            return Env("testQuestionModels", (t?.Questions ?? new()).Select(q => new
            {
                q.Id, TDefId = t.Id, q.TQuestion, q.TCode, Logo = Logo(c, q.Logo), q.QuestionType,
                TestQaLists = q.Answers.Select(a => new
                {
                    a.Id, TDefQId = q.Id, a.TextACode, a.TextAnswer, Logo = Logo(c, a.Logo),
                    IsAnswer = s.Answers.Exists(x => x.UserId == me && x.QId == q.Id && x.AnsId == a.Id)
                }).ToList()
            }).ToList(), t == null ? "Test not found." : "No questions are available for this test.");
        });
        Post<List<TestAnswer>>("Test/InsertTestSummary", (c, list) =>
        {
            foreach (var a in list)
            {
                var q = s.Test(a.TDefId)?.Questions.Find(x => x.Id == a.QId);
                if (s.User(a.UserId) == null || q == null || !q.Answers.Exists(x => x.Id == a.AnsId)) continue;
                s.Answers.RemoveAll(x => x.UserId == a.UserId && x.QId == a.QId);
                s.Answers.Add(a);
            }
            return R(OK, "Thank you, your answers have been saved.");
        });
        Get("Surveys/GetMySurveys/{userId?}", c => Env("mySurveys", s.Answers.Where(a => a.UserId == V(c, "userId")).Select(a => a.TDefId).Distinct()
            .Select(s.Test).Where(t => t != null).Select(t => new { TDefId = (long)t.Id, t.TestName, LogoName = Logo(c, t.Logo) }).ToList(), "You have not taken a survey yet."));
        Get("TestCompletion/GetTestCompletionText/{tDefId?}", c =>
        {
            var t = s.Test(N(c, "tDefId"));
            if (t == null) return R(NoRecord, "Test not found.");
            return new { ResponseCode = OK, ResponseMessage = "Success", TestCompletionText = new { TestCompletionText = t.CompletionText, LogoName = Logo(c, t.Logo), t.TestName } };
        });
        Get("TestCompletion/GetTestCompletionPopularSubcategory/{tDefId?}", c =>
        {
            var t = s.Test(N(c, "tDefId"));
            var cat = t == null ? -1 : Sub(t.SubCatId)?.CatId;
            return Env("TextCompleteSubCate", t == null ? new List<object>() : s.Seed.SubCategories.Select(x => new
            {
                SubCatId = x.Id, x.SubCatName, LogoName = Logo(c, x.Logo), AtemptsCount = s.Attempts(a => s.Test(a.TDefId)?.SubCatId == x.Id), x.CatId
            }).OrderByDescending(x => x.AtemptsCount).ThenByDescending(x => x.CatId == cat).ThenBy(x => x.SubCatId).Take(3).ToList(), "Test not found.");
        });
        Get("TestCompletion/GetTestCompletionPopularTestDef/{tDefId?}", c =>
        {
            var id = N(c, "tDefId");
            return Env("TextCompleteTestDef", s.Test(id) == null ? new List<object>() : s.Seed.Tests.Where(t => t.Id != id).Select(t => new
            {
                TDefId = t.Id, t.TestName, LogoName = Logo(c, t.Logo), AtemptsCount = s.Attempts(a => a.TDefId == t.Id)
            }).OrderByDescending(x => x.AtemptsCount).ThenBy(x => x.TDefId).Take(3).ToList(), "Test not found.");
        });
        Get("Share/GetShareSpread/{tDefId?}", c =>
        {
            var t = s.Test(N(c, "tDefId"));
            if (t == null) return R(NoRecord, "Test not found.");
            return new { ResponseCode = OK, ResponseMessage = "Success", Spreads = new { t.SpreadText, t.ClickHereText, t.BannerText, t.BottomText } };
        });
        Get("Share/GetFacebookSharing/{userId}/{tDefId?}", c =>
        {
            var t = s.Test(N(c, "tDefId"));
            return new { ResponseCode = t == null ? NoRecord : OK, ResponseMessage = t == null ? "Test not found." : "Success", URL = t?.ShareUrl ?? "" };
        });
        foreach (var (route, count) in new[] { ("MyFavs/GetFavoriteCategory/{userId?}", 3), ("MyFavs/GetAllFavoriteCategories/{userId?}", int.MaxValue) })
            Get(route, c => Env("categoriesList", s.Favs.Where(f => f.User == V(c, "userId") && f.SubCatId == 0).Take(count)
                .Select(f => s.Seed.Categories.Find(x => x.Id == f.CatId)).Select(x => new
                {
                    x.Id, OrgSubId = (int?)x.OrgSubId, x.CatName, x.CatCode, LogoName = Logo(c, x.Logo), ResponseStatus = R(OK, "Success"), FavEnable = 1
                }).ToList(), "No favourite categories yet."));
        foreach (var (route, count) in new[] { ("MyFavs/GetFavSubCategory/{userId?}", 3), ("MyFavs/GetAllFavoriteSubCategories/{userId?}", int.MaxValue) })
            Get(route, c => Env("subcategoriesList", s.Favs.Where(f => f.User == V(c, "userId") && f.SubCatId > 0).Take(count)
                .Select(f => Sub(f.SubCatId)).Select(x => new
                {
                    x.Id, SubCatId = x.Id, x.CatId, TestName = x.SubCatName, x.SubCatName, TestCode = x.SubCatCode, LogoName = Logo(c, x.Logo), FavEnable = 1
                }).ToList(), "No favourite sub-categories yet."));

        // Messages
        Get("MyMessages/GetSearchUser/{userId}/{text?}", c => Env("usersModel", Others(c).Select(u => SearchRow(V(c, "userId"), u)).ToList(), "No users found."));
        Get("MyMessages/GetFavsUser/{userId?}", c => Env("usersModel", s.FavUsers.Where(f => f.User == V(c, "userId")).Select(f => s.User(f.Fav))
            .Where(u => u != null).Select(u => SearchRow(V(c, "userId"), u)).ToList(), "No favourite users yet."));
        Post<FavUserRequest>("MyMessages/MarkFavUnFavUsers", (c, f) =>
        {
            if (s.User(f.LoginUserId) == null || s.User(f.FavUserId) == null || f.LoginUserId == f.FavUserId) return R(NoRecord, "User not found.");
            s.FavUsers.Remove((f.LoginUserId, f.FavUserId));
            if (f.FavEnable == 1) s.FavUsers.Add((f.LoginUserId, f.FavUserId));
            return R(OK, f.FavEnable == 1 ? "Added to your favourites." : "Removed from your favourites.");
        });
        Post<ChatRequest>("MyMessages/GroupChat", (c, r) =>
        {
            User from = s.User(r.RequestId), to = s.User(r.ResponseId);
            if (from == null || to == null || from == to) return R(NoRecord, "User not found.");
            if (string.IsNullOrWhiteSpace(r.Text)) return R(Invalid, "Type a message.");
            if (s.Blocks(to.Id, from.Id) || s.Blocks(from.Id, to.Id)) return R("403", "You can't send messages in this chat.", blockFlag: true);
            var chat = new Chat { ChatId = s.NextId(), MsgGroupId = Group(from.Id, to.Id, true).Id, SenderId = from.Id, ReceiverId = to.Id, Text = r.Text, Time = DateTime.Now };
            s.Chats.Add(chat);
            Push(to.Id, 1, from.Id, "New message from " + from.FullName, r.Text);
            return R(OK, "Message sent.", chatId: chat.ChatId);
        });
        Get("MyMessages/GetUserChat/{me}/{other?}", c =>
        {
            string me = V(c, "me"), other = V(c, "other");
            var g = Group(me, other, false);
            var e = Env("chatModels", s.Chats.Where(x => x.MsgGroupId == g?.Id).Select(x => new
            {
                x.ChatId, x.MsgGroupId, ChatText = x.Text, x.SenderId, x.ReceiverId, FullName = s.User(x.SenderId)?.FullName, ChatTime = x.Time, x.FlagReport, ReadUnRead = x.Read
            }).ToList(), "No messages yet.");
            e["blockFlag"] = s.Blocks(me, other) || s.Blocks(other, me);
            return e;
        });
        Get("MyMessages/GetChatHistory/{userId?}", c =>
        {
            var me = V(c, "userId");
            return Env("chatHistories", s.Groups.Where(g => g.A == me || g.B == me).Select(g => (g, last: s.Chats.FindLast(x => x.MsgGroupId == g.Id)))
                .Where(p => p.last != null).OrderByDescending(p => p.last.ChatId).Select(p =>
                {
                    var o = s.User(p.g.A == me ? p.g.B : p.g.A);
                    return new
                    {
                        MsgGroupId = p.g.Id, ChatText = p.last.Text, p.last.SenderId, p.last.ReceiverId, FullName = o?.FullName, ProfileImg = o?.ProfileImg,
                        FavEnable = p.g.FavBy.Contains(me) ? 1 : 0, ChatTime = p.last.Time, ChatCount = s.Chats.Count(x => x.MsgGroupId == p.g.Id && x.ReceiverId == me && !x.Read)
                    };
                }).ToList(), "No conversations yet.");
        });
        Post<FavGroupRequest>("MyMessages/MarkFavMessageGroup", (c, f) =>
        {
            var g = s.Groups.Find(x => x.Id == f.MsgId && (x.A == f.UserId || x.B == f.UserId));
            if (g == null) return R(NoRecord, "Conversation not found.");
            if (f.FavEnable == 1) g.FavBy.Add(f.UserId); else g.FavBy.Remove(f.UserId);
            return R(OK, f.FavEnable == 1 ? "Added to your favourites." : "Removed from your favourites.");
        });
        Get("MyMessages/GetUserChatPro/{userId?}", c =>
        {
            var u = s.User(V(c, "userId"));
            if (u == null) return R(NoRecord, "User not found.");
            return new { ResponseCode = OK, ResponseMessage = "Success", UserChatProfile = new { MobUserId = u.Id, u.FirstName, u.LastName, u.ProfileImg } };
        });
        Post<FlagRequest>("MyMessages/MarkChatFlag", (c, f) =>
        {
            var chat = s.Chats.Find(x => x.ChatId == f.ChatId && (x.SenderId == f.SignId || x.ReceiverId == f.SignId));
            if (chat == null) return R(NoRecord, "Message not found.");
            chat.FlagReport = f.Flag;
            return R(OK, f.Flag ? "The message has been reported." : "The report has been withdrawn.", chatId: chat.ChatId);
        });
        Post<ReadRequest>("MyMessages/MarkReadUnReadMessage", (c, r) =>
        {
            var unread = s.Chats.FindAll(x => x.SenderId == r.SenderId && x.ReceiverId == r.ReceiveId && !x.Read);
            unread.ForEach(x => x.Read = true);
            return R(OK, $"{unread.Count} message(s) marked as read.");
        });
        Get("MyMessages/GetMessageCount/{userId?}", c =>
        {
            var me = V(c, "userId");
            var known = s.User(me) != null;
            return new { ResponseCode = known ? OK : NoRecord, ResponseMessage = known ? "Success" : "User not found.", MessageCount = s.Chats.Count(x => x.ReceiverId == me && !x.Read) };
        });
        Get("MyMessages/GetBlockedUsers/{userId?}", c => Env("blockUserModels", s.Restrictions.Where(r => r.SignUserId == V(c, "userId") && r.Block)
            .Select(r => s.User(r.ReceiverUserId)).Where(u => u != null)
            .Select(u => new { SignUserId = V(c, "userId"), BlockedUserId = u.Id, u.FullName, ProfileImg = u.ProfileImg ?? "" }).ToList(), "No blocked users."));
        Post<Restriction>("MyMessages/MarkRestrictedUser", (c, r) =>
        {
            if (s.User(r.SignUserId) == null || s.User(r.ReceiverUserId) == null) return R(NoRecord, "User not found.");
            s.Restrictions.RemoveAll(x => x.SignUserId == r.SignUserId && x.ReceiverUserId == r.ReceiverUserId);
            if (r.Block) s.Restrictions.Add(r);
            return R(OK, r.Block ? "User blocked." : "User unblocked.");
        });

        // Discussions and invitations
        Post<DiscussionPost>("MyDiscussion/InsertMyDiscussionMessage", (c, m) =>
        {
            (m.CatId, m.SubCatId, m.TDefId, m.CustomDiscussionId) = Store.Scope(m.CatId, m.SubCatId, m.TDefId, m.CustomDiscussionId);
            if (s.User(m.UserId) == null || Info(c, m.CatId, m.SubCatId, m.TDefId, m.CustomDiscussionId) == null) return R(NoRecord, "Discussion not found.");
            if (string.IsNullOrWhiteSpace(m.Message)) return R(Invalid, "Type a message.");
            m.Id = s.NextId(); m.MsgId = 0; m.Flag = false; m.MarkUserId = null; m.Created = DateTime.Now;
            s.Posts.Add(m);
            return R(OK, "Message posted.", messageId: m.Id);
        });
        Post<RespondRequest>("MyDiscussion/InsertMyDiscussionResponse", (c, r) =>
        {
            var m = s.Posts.Find(p => p.Id == r.MsgId && p.MsgId == 0);
            if (m == null || s.User(r.RepondedUserId) == null) return R(NoRecord, "Message not found.");
            if (string.IsNullOrWhiteSpace(r.RespondedMessage)) return R(Invalid, "Type a message.");
            var p = new DiscussionPost
            {
                Id = s.NextId(), MsgId = m.Id, UserId = r.RepondedUserId, CatId = m.CatId, SubCatId = m.SubCatId, TDefId = m.TDefId,
                CustomDiscussionId = m.CustomDiscussionId, Message = r.RespondedMessage, Created = DateTime.Now
            };
            s.Posts.Add(p);
            return R(OK, "Response posted.", messageId: m.Id, responseId: p.Id);
        });
        foreach (var route in new[] { "MyDiscussion/MarkDiscussionFlag", "MyDiscussion/MarkResponseFlag" })
            Post<FlagRequest>(route, (c, f) =>
            {
                var p = s.Posts.Find(x => x.Id == f.MsgId);
                if (p == null) return R(NoRecord, "Message not found.");
                p.Flag = f.Flag; p.MarkUserId = f.Flag ? f.SignId : null;
                return R(OK, f.Flag ? "The message has been reported." : "The report has been withdrawn.", messageId: p.MsgId == 0 ? p.Id : p.MsgId, responseId: p.MsgId == 0 ? 0 : p.Id);
            });
        Get("MyDiscussion/GetDiscussionMessage/{catId}/{subCatId}/{tDefId}/{customId}/{userId?}", c =>
        {
            var k = Store.Scope(N(c, "catId"), N(c, "subCatId"), N(c, "tDefId"), N(c, "customId"));
            return Env("DiscussionModels", s.Posts.Where(p => p.MsgId == 0 && (p.CatId, p.SubCatId, p.TDefId, p.CustomDiscussionId) == k).Select(p => new
            {
                p.Id, p.UserId, p.CatId, p.SubCatId, p.TDefId, p.CustomDiscussionId, FullName = s.User(p.UserId)?.FullName, p.Message, p.Flag, p.MarkUserId, CreatedDate = p.Created,
                discussionRespondModels = s.Posts.Where(r => r.MsgId == p.Id).Select(r => new
                {
                    r.Id, r.MsgId, r.UserId, FullName = s.User(r.UserId)?.FullName, r.Message, r.Flag, r.MarkUserId, CreatedDate = r.Created
                }).ToList()
            }).ToList(), "No messages yet.");
        });
        Get("MyDiscussion/GetDiscussionBlockFlag/{signId}/{otherId?}", c => new { ResponseCode = OK, ResponseMessage = "Success", IsBlock = s.Blocks(V(c, "signId"), V(c, "otherId")) });
        Get("MyDiscussion/GetMenuDiscussions/{userId?}", c =>
        {
            var me = V(c, "userId");
            return Env("menuDiscussionModels", s.Posts.Where(p => p.UserId == me).Select(p => Store.Scope(p.CatId, p.SubCatId, p.TDefId, p.CustomDiscussionId))
                .Concat(s.Invites.Where(i => i.InvitationUserId == me && i.Accept).Select(i => Store.Scope(i.CatId, i.SubCatId, i.TDefId, i.CustomDiscussionId)))
                .Concat(s.Customs.Where(d => d.SignId == me).Select(d => Store.Scope(0, 0, 0, d.Id))).Distinct()
                .Select(k => (k, info: Info(c, k.Cat, k.Sub, k.TDef, k.Custom))).Where(x => x.info != null).Select(x => new
                {
                    CatId = x.k.Cat, SubCatId = x.k.Sub, TDefId = x.k.TDef, CustomDicussionId = x.k.Custom, LogoName = x.info.Value.Logo, DiscussionName = x.info.Value.Name
                }).ToList(), "No discussions yet.");
        });
        Post<CustomRequest>("MyDiscussion/CreateCustomDiscussion", (c, r) =>
        {
            if (s.User(r.SignId) == null) return R(NoRecord, "User not found.");
            if (string.IsNullOrWhiteSpace(r.DiscussionName)) return R(Invalid, "Enter a name for the discussion.");
            var d = new CustomDiscussion { Id = s.NextId(), Name = r.DiscussionName.Trim(), SignId = r.SignId };
            s.Customs.Add(d);
            foreach (var i in r.InviteUserModels ?? new())
            {
                i.CustomDiscussionId = d.Id; i.SignId = r.SignId;
                Invite(c, i);
            }
            return R(OK, "Discussion created.", messageId: d.Id);
        });
        Post<List<Invitation>>("MyDiscussion/SendInviteDiscussion", (c, list) => R(OK, $"{list.Count(i => Invite(c, i))} invitation(s) sent."));
        Post<CustomRequest>("MyDiscussion/SendInviteByNotification", (c, r) =>
        {
            foreach (var i in r.InviteUserModels ?? new()) Push(i.InvitationUserId, 2, i.SignId, "Discussion invitation", $"{r.FullName} invited you to {r.DiscussionName}");
            return R(OK, "Invitations sent.");
        });
        Get("MyDiscussion/GetInvitationDiscussionList/{userId?}", c => Env("invitationListModels", s.Invites.Where(i => i.InvitationUserId == V(c, "userId") && !i.Accept && !i.Decline)
            .Select(i => (i, info: Info(c, i.CatId, i.SubCatId, i.TDefId, i.CustomDiscussionId))).Where(x => x.info != null).Select(x => new
            {
                x.i.InviteId, x.i.CatId, x.i.SubCatId, x.i.TDefId, x.i.CustomDiscussionId, x.i.InvitationUserId, x.i.SignId, x.i.Accept, x.i.Decline,
                InvitedByName = s.User(x.i.SignId)?.FullName, CustomDicussionName = x.info.Value.Name, LogoName = x.info.Value.Logo
            }).ToList(), "No invitations."));
        Post<Invitation>("MyDiscussion/AcceptDeclineInvitation", (c, r) =>
        {
            var i = s.Invites.Find(x => x.InviteId == r.InviteId);
            if (i == null) return R(NoRecord, "Invitation not found.");
            i.Accept = r.Accept; i.Decline = r.Decline && !r.Accept;
            return R(OK, i.Accept ? "Invitation accepted." : i.Decline ? "Invitation declined." : "Saved.");
        });
        Get("MyDiscussion/GetAllUsers/{userId?}", c => Env("usersModel", Others(c).Select(InviteRow).ToList(), "No users found."));
        Get("MyDiscussion/GetSearchInviteUser/{userId}/{text?}", c => Env("usersModel", Others(c).Select(InviteRow).ToList(), "No users found."));
        api.Map("{**rest}", () => Run(() => R(NoRecord, "Unknown endpoint.")));
        return app;
    }
}
