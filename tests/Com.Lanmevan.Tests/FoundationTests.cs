/*
 * Unit tests for the foundation helpers: identity tokens, JSON serialization settings, LiteDB
 * storage through a manager class and a static utility, IP address classification, and random
 * strings and picks. Each test builds its own inputs and runs on its own. The LiteDB tests write
 * to fresh temporary paths and delete them afterwards, so no database outlives a test. The
 * expected results here are what the helpers must produce, so changing a helper's behaviour means
 * updating the matching assertion.
 */
using System.Net;
using Com.Lanmevan.Foundation.Exceptions;
using Com.Lanmevan.Foundation.Types;
using Com.Lanmevan.MobileQL.Entities.DataModels.Accounts;
using Microsoft.Extensions.Primitives;
using Xunit;

namespace Com.Lanmevan.Tests;

public class FoundationTests
{
    [Fact]
    public void IdentityToken_IsValid_And_Yields_UserId_But_A_Tampered_One_Is_Refused()
    {
        // A token made for a user id must pass validation and give back that same id.
        var token = IdentityTokenHelper.GetToken("user-42");
        Assert.True(IdentityTokenHelper.IsValidToken(token));
        Assert.Equal("user-42", IdentityTokenHelper.GetUserId(token));

        // The token is Base64 text of "id#hash". This one pairs the id user-43 with a hash taken
        // from different input, so validation must fail and no user id may be read from it.
        var forged = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes("user-43#" + IdentityTokenHelper.GetMd5Hash("user-42#x")));
        Assert.False(IdentityTokenHelper.IsValidToken(forged));
        Assert.False(IdentityTokenHelper.IsValidToken(Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes("user-42#" + IdentityTokenHelper.GetMd5Hash("user-42#YOUR_TOKEN_KEY")))));
        Assert.Null(IdentityTokenHelper.GetUserId(forged));
        // Text that is not valid Base64 must give false rather than throw.
        Assert.False(IdentityTokenHelper.IsValidToken("not base64!"));
        // An empty user id is refused with an ErrorCodeException and no token is made.
        Assert.Throws<ErrorCodeException>(() => IdentityTokenHelper.GetToken(""));
    }

    /// <summary>
    /// All three properties can be null, so a default instance serializes every property as null.
    /// That lets each setting below show which nulls it drops.
    /// </summary>
    private class Sample
    {
        public string Name { get; set; }
        public string Note { get; set; }
        public int? Count { get; set; }
    }

    [Fact]
    public void Json_Leaves_Out_Nulls_As_The_Setting_Says()
    {
        var data = new Sample();
        // With no setting, nulls are kept and the properties come out in declaration order.
        Assert.Equal("{\"Name\":null,\"Note\":null,\"Count\":null}", JsonUtility.GetJsonString(data));
        Assert.Equal("{}", JsonUtility.GetJsonString(data, new JsonSetting { IgnoreNulls = true }));
        // Ignoring nulls by property name drops only Note and keeps Name and Count.
        Assert.Equal("{\"Name\":null,\"Count\":null}", JsonUtility.GetJsonString(data, new JsonSetting { PropertiesToIgnoreNull = new() { "Note" } }));
        // Ignoring nulls by type string drops Name and Note. Count is an int?, which does not
        // count as a string match, so it stays.
        Assert.Equal("{\"Count\":null}", JsonUtility.GetJsonString(data, new JsonSetting { TypesToIgnoreNull = new() { typeof(string) } }));

        Assert.True("{\"Name\":\"a\"}".TryGetObject<Sample>(out var parsed));
        Assert.Equal("a", parsed.Name);
        // Truncated JSON makes the parse return false and leaves the out value null.
        Assert.False("{\"Name\":".TryGetObject<Sample>(out var bad));
        Assert.Null(bad);
    }

    [Fact]
    public void LiteDBManager_Upserts_Reads_Back_And_Deletes()
    {
        var folder = Directory.CreateTempSubdirectory().FullName;
        try
        {
            var manager = new LiteDBManager<SMSVerificationCodeDataObject>(folder, true);
            Assert.Equal(folder, manager.DatabasePath);
            var code = SMSVerificationCodeDataObject.Create("+8613800000000", SMSVerificationCodeDataObject.PURPOSE_REGISTER);
            Assert.True(manager.Upsert(code));
            Assert.True(manager.Insert(new[] { SMSVerificationCodeDataObject.Create("+8613900000000", "x") }));

            var found = manager.GetOne(x => x.Phone == "+8613800000000");
            Assert.Equal(code.Id, found.Id);
            Assert.Equal(code.VerificationCode, found.VerificationCode);

            // The item keeps its Id, so the second upsert must replace the stored row. The count
            // of 2 checked below proves that no third row was added.
            code.VerificationCode = "9999";
            Assert.True(manager.Upsert(new[] { code }));
            Assert.Equal("9999", manager.GetOne(x => x.Id == code.Id).VerificationCode);
            Assert.Equal(2, manager.Get(x => true).Count);

            Assert.True(manager.Delete(x => x.Phone == "+8613800000000"));
            Assert.Null(manager.GetOne(x => x.Phone == "+8613800000000"));
            Assert.Single(manager.Get(x => true));
        }
        finally { Directory.Delete(folder, true); }
    }

    [Fact]
    public void LiteDBManager_Reports_Failure_Instead_Of_Throwing()
    {
        // The path points into folders that do not exist. Reads must then give an empty list and
        // null instead of throwing.
        var manager = new LiteDBManager<SMSVerificationCodeDataObject>(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), "missing", "x.db"), false);
        Assert.Empty(manager.Get(x => true));
        Assert.Null(manager.GetOne(x => true));
    }

    [Fact]
    public void LiteDBUtility_Queries_A_Database()
    {
        var file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".db");
        try
        {
            // The using declaration disposes the database at the end of the try block. That runs
            // before the finally, so the file is closed before File.Delete.
            using var db = LiteDBUtility.Open(file);
            // Five rows with phones p1 to p5, whose codes are "1" to "5".
            var items = Enumerable.Range(1, 5).Select(i => SMSVerificationCodeDataObject.CreateWithVerificationCode("p" + i, "r", i.ToString())).ToList();
            Assert.True(LiteDBUtility.Insert(db, items));
            Assert.True(LiteDBUtility.EnsureIndex<SMSVerificationCodeDataObject, string>(db, x => x.Phone, true));
            // Four rows match the predicate, and the last two arguments bring the result down to
            // two.
            Assert.Equal(2, LiteDBUtility.Where<SMSVerificationCodeDataObject>(db, x => x.Phone != "p1", 1, 2).Count);
            Assert.Equal("3", LiteDBUtility.FindOne<SMSVerificationCodeDataObject>(db, x => x.Phone == "p3").VerificationCode);
            Assert.Equal(5, LiteDBUtility.Count<SMSVerificationCodeDataObject>(db, x => true));
            // The p9 row is new, but p1 already exists and breaks the unique index.
            var clash = new[] { SMSVerificationCodeDataObject.CreateWithVerificationCode("p9", "r", "9"), SMSVerificationCodeDataObject.CreateWithVerificationCode("p1", "r", "1") };
            Assert.False(LiteDBUtility.Upsert(db, clash.AsEnumerable()));
            // p9 is also absent, so the test expects a failed batch to store none of its rows.
            Assert.False(LiteDBUtility.Any<SMSVerificationCodeDataObject>(db, x => x.Phone == "p9"));
            Assert.True(LiteDBUtility.Delete<SMSVerificationCodeDataObject>(db, x => x.Phone == "p5"));
            Assert.False(LiteDBUtility.Any<SMSVerificationCodeDataObject>(db, x => x.Phone == "p5"));
        }
        finally { File.Delete(file); }
    }

    [Fact]
    public void NetworkUtility_Tells_Public_From_Private_And_Reads_The_Client_Address()
    {
        Assert.True(NetworkUtility.IsInternatNetwork(IPAddress.Parse("8.8.8.8")));
        Assert.False(NetworkUtility.IsInternatNetwork(IPAddress.Loopback));
        Assert.False(NetworkUtility.IsInternatNetwork("172.20.1.1"));
        Assert.True(NetworkUtility.IsInternatNetwork("172.32.1.1"));
        Assert.False(NetworkUtility.IsInternatNetwork("192.168.0.9"));
        // An unparseable string is reported as not public instead of throwing.
        Assert.False(NetworkUtility.IsInternatNetwork("no address"));

        var fallback = IPAddress.Parse("10.0.0.1");
        var headers = new Dictionary<string, StringValues> { ["X-Forwarded-For"] = "203.0.113.5" };
        // A public X-Forwarded-For address is returned as is.
        Assert.Equal("203.0.113.5", NetworkUtility.GetInternetIPAddress(headers, fallback));
        headers["X-Forwarded-For"] = "192.168.1.2";
        // A private forwarded address is ignored and the fallback address is returned as text.
        Assert.Equal("10.0.0.1", NetworkUtility.GetInternetIPAddress(headers, fallback));
    }

    [Fact]
    public void RandomUtility_Honours_Charset_And_Range()
    {
        var digits = RandomUtility.RandomStringFixLength(64, Charset.Digit);
        Assert.Equal(64, digits.Length);
        Assert.All(digits, c => Assert.True(char.IsDigit(c)));
        // Upper-case output must never include the letters O or I.
        Assert.All(RandomUtility.RandomString(64, Charset.Upper), c => Assert.True(char.IsUpper(c) && c != 'O' && c != 'I'));
        // Charset.None still succeeds, and its output may contain only digits and lower-case
        // letters.
        Assert.True(RandomUtility.TryString(32, Charset.None, out var fallback));
        Assert.All(fallback, c => Assert.True(char.IsDigit(c) || char.IsLower(c)));
        for (int i = 0; i < 200; i++)
        {
            // InRange is inclusive, so 5 is allowed but never required. Two hundred draws check
            // the bounds only.
            Assert.InRange(RandomUtility.GetRandom(3, 5), 3, 5);
        }
        // A length of zero throws from RandomString, while TryString reports it as false with a
        // null result.
        Assert.Throws<ErrorCodeException>(() => RandomUtility.RandomString(0));
        Assert.False(RandomUtility.TryString(0, Charset.Digit, out var none));
        Assert.Null(none);
        var items = new[] { "a", "b", "c" };
        // If all 50 picks were the same item, the Distinct count would be 1. The chance of that
        // with three items is 3 in 3^50.
        Assert.True(Enumerable.Range(0, 50).Select(_ => items.RandomOne()).Distinct().Count() > 1);
    }
}
