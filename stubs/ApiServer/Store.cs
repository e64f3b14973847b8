// Stand-in for the app's REST back end and SignalR hub (replaces the real server; in-memory data)
using System.Text.Encodings.Web;
using System.Text.Json;

namespace DaldaRex.ApiServer;

public class Seed
{
    public List<Category> Categories { get; set; }
    public List<SubCategory> SubCategories { get; set; }
    public List<TestDef> Tests { get; set; }
    public List<AppVersion> Versions { get; set; }
    public string CustomDiscussionLogo { get; set; }
}
public class Category { public int Id { get; set; } public int OrgSubId { get; set; } public string CatName { get; set; } public string CatCode { get; set; } public string Logo { get; set; } }
public class SubCategory { public int Id { get; set; } public int CatId { get; set; } public string SubCatName { get; set; } public string SubCatCode { get; set; } public string Logo { get; set; } }
public class TestDef
{
    public int Id { get; set; }
    public int SubCatId { get; set; }
    public string TestName { get; set; }
    public string TestCode { get; set; }
    public string Logo { get; set; }
    public bool Top { get; set; }
    public string CompletionText { get; set; }
    public string SpreadText { get; set; }
    public string ClickHereText { get; set; }
    public string BannerText { get; set; }
    public string BottomText { get; set; }
    public string ShareUrl { get; set; }
    public List<Question> Questions { get; set; } = new();
}
public class Question { public int Id { get; set; } public string TQuestion { get; set; } public string TCode { get; set; } public string Logo { get; set; } public int QuestionType { get; set; } public List<Answer> Answers { get; set; } = new(); }
public class Answer { public int Id { get; set; } public string TextACode { get; set; } public string TextAnswer { get; set; } public string Logo { get; set; } }
public class AppVersion { public long Id { get; set; } public string Platform { get; set; } public string VersionNumber { get; set; } public string BuildNumber { get; set; } public string AppUrl { get; set; } }

public class User
{
    public string Id { get; set; }
    public string FirstName { get; set; }
    public string LastName { get; set; }
    public DateTime Dob { get; set; }
    public string Gender { get; set; }
    public string EmailId { get; set; }
    public string PhoneNo { get; set; }
    public string Password { get; set; }
    public string Address { get; set; }
    public string ZipCode { get; set; }
    public string ProfileImg { get; set; }
    public string ProfileType { get; set; }
    public string DeviceId { get; set; }
    public DateTime CreatedOn { get; set; }
    public DateTime? ModifiedOn { get; set; }
    public string FullName => $"{FirstName} {LastName}".Trim();
}
public class ProfileRequest : User { public string MobUserId { get; set; } }
public class LoginRequest { public string UserId { get; set; } public string Password { get; set; } public string DeviceId { get; set; } }
public class PasswordRequest { public string EmailId { get; set; } public string OTP { get; set; } public string Password { get; set; } }
public class FavoriteRequest { public string CatId { get; set; } public string SubCatId { get; set; } public string UserId { get; set; } public int IsEnable { get; set; } }
public class TokenRequest { public string UserId { get; set; } public string Token { get; set; } }
public class FavUserRequest { public string LoginUserId { get; set; } public string FavUserId { get; set; } public int FavEnable { get; set; } }
public class FavGroupRequest { public int MsgId { get; set; } public string UserId { get; set; } public int FavEnable { get; set; } }
public class ChatRequest { public string RequestId { get; set; } public string ResponseId { get; set; } public string Text { get; set; } }
public class FlagRequest { public long ChatId { get; set; } public long MsgId { get; set; } public bool Flag { get; set; } public string SignId { get; set; } public bool IsRespond { get; set; } }
public class ReadRequest { public string SenderId { get; set; } public string ReceiveId { get; set; } }
public class RespondRequest { public long MsgId { get; set; } public string RepondedUserId { get; set; } public string RespondedMessage { get; set; } }
public class CustomRequest { public string DiscussionName { get; set; } public string SignId { get; set; } public string FullName { get; set; } public List<Invitation> InviteUserModels { get; set; } }

public class TestAnswer { public string UserId { get; set; } public int QId { get; set; } public int AnsId { get; set; } public int TDefId { get; set; } public string DateTime { get; set; } }
public class MsgGroup { public int Id; public string A, B; public HashSet<string> FavBy = new(); }
public class Chat { public int ChatId, MsgGroupId; public string SenderId, ReceiverId, Text; public DateTime Time; public bool FlagReport, Read; }
public class Restriction { public string SignUserId { get; set; } public string ReceiverUserId { get; set; } public bool Block { get; set; } }
public class DiscussionPost
{
    public long Id { get; set; }
    public long MsgId { get; set; }
    public string UserId { get; set; }
    public int CatId { get; set; }
    public int SubCatId { get; set; }
    public int TDefId { get; set; }
    public int CustomDiscussionId { get; set; }
    public string Message { get; set; }
    public bool Flag { get; set; }
    public string MarkUserId { get; set; }
    public DateTime Created { get; set; }
}
public class CustomDiscussion { public int Id; public string Name, SignId; }
public class Invitation
{
    public long InviteId { get; set; }
    public int CatId { get; set; }
    public int SubCatId { get; set; }
    public int TDefId { get; set; }
    public long CustomDiscussionId { get; set; }
    public string InvitationUserId { get; set; }
    public string SignId { get; set; }
    public bool Accept { get; set; }
    public bool Decline { get; set; }
}

public class Store
{
    public static readonly JsonSerializerOptions Json = new(JsonSerializerDefaults.Web) { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };
    public Seed Seed;
    public List<User> Users = new();
    public Dictionary<string, string> Tokens = new(), PushTokens = new(), ResetCodes = new();
    public List<(string User, int CatId, int SubCatId)> Favs = new();
    public List<TestAnswer> Answers = new();
    public List<MsgGroup> Groups = new();
    public List<Chat> Chats = new();
    public List<(string User, string Fav)> FavUsers = new();
    public List<Restriction> Restrictions = new();
    public List<DiscussionPost> Posts = new();
    public List<CustomDiscussion> Customs = new();
    public List<Invitation> Invites = new();
    int next;

    public static Store Load(string path) => new() { Seed = JsonSerializer.Deserialize<Seed>(File.ReadAllText(path), Json) };
    public int NextId() => ++next;
    public User User(string id) => Users.Find(u => u.Id == id);
    public TestDef Test(int id) => Seed.Tests.Find(t => t.Id == id);
    public bool Blocks(string signer, string receiver) => Restrictions.Exists(r => r.SignUserId == signer && r.ReceiverUserId == receiver);
    public int Attempts(Func<TestAnswer, bool> match) => Answers.Where(match).Select(a => a.UserId).Distinct().Count();
    public static (int Cat, int Sub, int TDef, int Custom) Scope(int cat, int sub, int tdef, long custom) =>
        custom > 0 ? (0, 0, 0, (int)custom) : tdef > 0 ? (0, 0, tdef, 0) : sub > 0 ? (0, sub, 0, 0) : (cat, 0, 0, 0);
}
