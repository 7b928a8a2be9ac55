/*
 * Drives the three image pages and the image library through bUnit against the server, then checks
 * the files saved to the phone's DCIM folder, the messages the server stored and the rendered
 * cards. Each test gets its own temporary folder, and BELVORO_DCIM makes Android.OS.Environment
 * hand out that folder as DCIM, so SavedImage can demand exactly one PNG. ChooseImage imitates the
 * file picker by handing the page a generated PNG as a data URL. The theory at the end checks the
 * size helpers that map a picture to one of the SDXL sizes by its aspect ratio.
 */
using AngleSharp.Dom;
using Belvoro.Components.Layout;
using Belvoro.Components.Pages.Zalvetro;
using Belvoro.store;
using Bunit;
using Com.Lanmevan.MobileQL.Entities.DataModels.AIAnyimages;
using Com.Lanmevan.MobileQL.Entities.Protocols.AIAnychats;
using Com.Lanmevan.MobileQL.Entities.Protocols.AIAnyimages;
using Microsoft.AspNetCore.Components;
using Microsoft.Maui.ApplicationModel.DataTransfer;
using Radzen.Blazor;
using SixLabors.ImageSharp;
using SixLabors.ImageSharp.PixelFormats;
using Xunit;
using DrawingSize = System.Drawing.Size;

namespace Belvoro.Tests;

public class ImageTests : AppTestContext
{
    private static readonly TimeSpan Wait = TimeSpan.FromSeconds(20);
    /// <summary>
    /// xUnit builds a new instance for each test, so each test gets a fresh folder and never sees
    /// another test's files.
    /// </summary>
    private readonly string m_Dcim = Directory.CreateTempSubdirectory("dcim").FullName;

    /// <summary>
    /// The variable is process-wide; the assembly attribute in AppTestContext turns off parallel
    /// tests, so no other test reads it meanwhile.
    /// </summary>
    public ImageTests() => Environment.SetEnvironmentVariable("BELVORO_DCIM", m_Dcim);

    /// <summary>What the file input hands the page once the user chose a picture: a data URL.</summary>
    private static void ChooseImage(IRenderedComponent<MainLayout> cut, int width, int height)
    {
        // One colour throughout; the tests check only the size that comes back.
        using var image = new Image<Rgba32>(width, height, new Rgba32(30, 120, 200));
        using var stream = new MemoryStream();
        image.SaveAsPng(stream);
        var dataUrl = "data:image/png;base64," + Convert.ToBase64String(stream.ToArray());
        var input = cut.FindComponent<RadzenFileInput<string>>();
        // Waited on, so the bound value is set before Change runs.
        cut.InvokeAsync(() => input.Instance.ValueChanged.InvokeAsync(dataUrl)).Wait();
        // Not waited on; the tests afterwards wait until no dialog is left in the markup.
        cut.InvokeAsync(() => input.Instance.Change.InvokeAsync(dataUrl));
    }

    /// <summary>
    /// Throws unless exactly one PNG was saved, so a second copy or none fails the test.
    /// </summary>
    private string SavedImage() => Assert.Single(Directory.GetFiles(m_Dcim, "*.png"));

    /// <summary>
    /// Up to 100 messages of the signed-in user's catalog, read straight from the server.
    /// </summary>
    private AIImageMessageQLJsonObject[] Library()
        => Server.Client.GetMessagesAsync(new GetAIAnyimageMessageJsonRequest { AccessToken = StoreRoot.StoreUser.accessToken, CatalogId = StoreRoot.StoreZalvetro.catalogId, Limit = 100 }).Result.Messages;

    [Fact]
    public void Text2Image_Draws_The_Chosen_Size_And_Keeps_The_Original()
    {
        SignIn("13900000031");
        var cut = RenderPage<Text2Image>();
        // 宽屏 (16:9) leads to the 1344×768 size checked below.
        cut.FindAll("button").First(b => b.TextContent.Trim() == "宽屏 (16:9)").Click();
        cut.FindAll("button").First(b => b.TextContent.Trim() == "高清").Click();
        cut.Find("textarea").Change("a red fox in the snow");
        ButtonEndingWith(cut, "生成").Click();

        // A card shows each prompt with its weight, here 1.0.
        cut.WaitForAssertion(() => Assert.Contains("1.0: a red fox in the snow", cut.Markup), Wait);
        Assert.DoesNotContain("生成失败", cut.Markup);
        var saved = SavedImage();
        // 1344×768 is also what the theory maps 1500×900 to.
        Assert.Equal((1344, 768), (Image.Identify(saved).Width, Image.Identify(saved).Height));
        var message = Assert.Single(Library());
        // The saved file is named by the message id the server gave the picture.
        Assert.Equal(Path.GetFileNameWithoutExtension(saved), message.Response.MessageId.ToString());
        // The stored request JSON keeps the step count and the sampler the page sent.
        Assert.Contains("\"Steps\":50", message.Request);
        Assert.Contains("\"Sampler\":\"K_EULER_ANCESTRAL\"", message.Request);
        // The seed shows with the current culture's group separators, for example 1234567 as
        // 1,234,567 in English.
        Assert.Contains(message.Response.Seed.ToString("#,0"), cut.Markup);
    }

    [Fact]
    public void The_Image_Card_Copies_And_Hides()
    {
        SignIn("13900000032");
        var cut = RenderPage<Text2Image>();
        cut.Find("textarea").Change("a lighthouse");
        ButtonEndingWith(cut, "生成").Click();
        cut.WaitForAssertion(() => Assert.Contains("1.0: a lighthouse", cut.Markup), Wait);

        // The copied text is each prompt followed by a line break.
        IconButton(cut, "content_copy").Click();
        Eventually(() => Assert.Equal("a lighthouse" + Environment.NewLine, Clipboard.GetTextAsync().Result));
        // Generating already saved the picture, so the download finds it in the folder.
        IconButton(cut, "download").Click();
        cut.WaitForAssertion(() => Assert.Contains("本地已存在该图片", cut.Markup), Wait);
        // Deleting takes the card off the page.
        IconButton(cut, "delete").Click();
        cut.WaitForAssertion(() => Assert.DoesNotContain("1.0: a lighthouse", cut.Markup), Wait);
    }

    [Fact]
    public void A_Refused_Generation_Notifies()
    {
        SignIn("13900000033");
        // Set before rendering, so the server refuses the generation.
        StoreRoot.StoreUser.accessToken = "expired";
        var cut = RenderPage<Text2Image>();
        cut.Find("textarea").Change("a lighthouse");
        ButtonEndingWith(cut, "生成").Click();
        cut.WaitForAssertion(() => Assert.Contains("生成失败", cut.Markup), Wait);
        // A refused generation leaves the folder empty.
        Assert.Empty(Directory.GetFiles(m_Dcim));
    }

    [Fact]
    public void Image2Image_Pads_The_Chosen_Image_To_The_Preferred_Size()
    {
        SignIn("13900000034");
        var cut = RenderPage<Image2Image>();
        // 800×600 has a ratio of 1.33, between the theory's 1000×800 and 1000×700 rows, and comes
        // out at 1216×832.
        ChooseImage(cut, 800, 600);
        // The input holds the data URL once the page has taken the picture.
        cut.WaitForAssertion(() => Assert.Contains("data:image/png;base64,", cut.FindComponent<RadzenFileInput<string>>().Instance.Value), Wait);
        Eventually(() => Assert.DoesNotContain("rz-dialog", cut.Markup));
        cut.Find("textarea").Change("a castle");
        ButtonEndingWith(cut, "生成").Click();

        cut.WaitForAssertion(() => Assert.Contains("1.0: a castle", cut.Markup), Wait);
        using var result = Image.Load<Rgba32>(SavedImage());
        // The saved result has the preferred size, not the 800×600 of the chosen picture.
        Assert.Equal((1216, 832), (result.Width, result.Height));
        // The image strength the page sent is kept in the stored request.
        Assert.Contains("\"ImageStrength\":0.35", Assert.Single(Library()).Request);
    }

    [Fact]
    public void Masking2Image_Sends_The_Initial_Image()
    {
        SignIn("13900000035");
        var cut = RenderPage<Masking2Image>();
        // 500×1000 is the theory's second row, preferred size 768×1344.
        ChooseImage(cut, 500, 1000);
        Eventually(() => Assert.DoesNotContain("rz-dialog", cut.Markup));
        cut.Find("textarea").Change("a tower");
        ButtonEndingWith(cut, "生成").Click();

        Eventually(() => Assert.Single(Library()));
        cut.WaitForAssertion(() => Assert.Contains("1.0: a tower", cut.Markup), Wait);
        // The initial image the page sent is kept on the server and comes back already at the
        // preferred size.
        var original = Server.Client.GetOriginImageAsync(new GetAIAnyimageOriginImageJsonRequest { AccessToken = StoreRoot.StoreUser.accessToken, MessageId = Library()[0].Id }).Result;
        using var result = Image.Load<Rgba32>(original.FileContents);
        Assert.Equal((768, 1344), (result.Width, result.Height));
    }

    [Fact]
    public void MyImageLibrary_Pages_Copies_Downloads_And_Deletes()
    {
        var user = SignIn("13900000036");
        // Seventeen pictures stored directly through the client, p1 to p17.
        for (int i = 1; i <= 17; i++)
        {
            Server.Client.StabilityAIStableDiffusionXLText2ImageAsync(new StabilityAIStableDiffusionXLText2ImageQLJsonRequest
            {
                AccessToken = user.accessToken, CatalogId = StoreRoot.StoreZalvetro.catalogId,
                Prompt = new StableDiffusionXLText2ImagePromptQLJsonObject { Width = 64, Height = 64, Prompts = new[] { new WeightedPromptQLJsonObject("p" + i) } }
            }).Wait();
            Thread.Sleep(2);
        }
        var cut = RenderPage<MyImageLibrary>();
        // A page holds 15 cards, so 17 pictures fill the first page and leave 2 for the second.
        cut.WaitForAssertion(() => Assert.Equal(15, cut.FindAll(".rz-card").Count), Wait);
        // Newest first: p17 heads the first page.
        Assert.Contains("1.0: p17", cut.FindAll(".rz-card")[0].TextContent);

        IconButton(cut, "content_copy").Click();
        Eventually(() => Assert.Equal("p17" + Environment.NewLine, Clipboard.GetTextAsync().Result));

        IconButton(cut, "download").Click();
        cut.WaitForAssertion(() => Assert.Contains("下载成功", cut.Markup), Wait);
        // Library()[0] is p17, the card whose button was clicked, and its file is named by its
        // message id with .png.
        Assert.Equal(Library()[0].Response.MessageId + ".png", Path.GetFileName(SavedImage()));
        IconButton(cut, "download").Click();
        // A second download finds the file and saves nothing more.
        cut.WaitForAssertion(() => Assert.Contains("本地已存在该图片", cut.Markup), Wait);

        IconButton(cut, "delete").Click();
        // After the delete 16 remain, and p16 to p2 fill page one.
        cut.WaitForAssertion(() => Assert.Contains("删除成功", cut.Markup), Wait);
        cut.WaitForAssertion(() => Assert.Contains("1.0: p16", cut.FindAll(".rz-card")[0].TextContent), Wait);
        Assert.Equal(16, Library().Length);

        cut.Find(".rz-pager-next").Click();
        // Page two holds only p1; the lookahead keeps p10 to p17 from matching.
        cut.WaitForAssertion(() => Assert.Matches(@"1\.0: p1(?!\d)", cut.FindAll(".rz-card").Single().TextContent), Wait);
    }

    [Fact]
    public void A_Download_That_Fails_Notifies()
    {
        var user = SignIn("13900000037");
        Server.Client.StabilityAIStableDiffusionXLText2ImageAsync(new StabilityAIStableDiffusionXLText2ImageQLJsonRequest
        {
            AccessToken = user.accessToken, CatalogId = StoreRoot.StoreZalvetro.catalogId,
            Prompt = new StableDiffusionXLText2ImagePromptQLJsonObject { Width = 64, Height = 64, Prompts = new[] { new WeightedPromptQLJsonObject("p") } }
        }).Wait();
        var cut = RenderPage<MyImageLibrary>();
        cut.WaitForAssertion(() => Assert.Single(cut.FindAll(".rz-card")), Wait);
        // A plain file where the DCIM folder should be: Directory.CreateDirectory throws
        // IOException on an existing file, so the download fails.
        var notAFolder = Path.Combine(m_Dcim, "file");
        File.WriteAllText(notAFolder, "");
        // Android.OS.Environment reads the variable on every call, so the change applies to the
        // next download.
        Environment.SetEnvironmentVariable("BELVORO_DCIM", notAFolder);
        IconButton(cut, "download").Click();
        cut.WaitForAssertion(() => Assert.Contains("下载失败", cut.Markup), Wait);
    }

    /// <summary>
    /// Each row gives a picture size, the SDXL size its ratio maps to and the width
    /// GetPreferredScaleSize returns; ratios run from 0.4 (600×1500) up to 3.33 (1000×300).
    /// </summary>
    [Theory]
    [InlineData(600, 1500, 640, 1536, 640)]
    [InlineData(500, 1000, 768, 1344, 768)]
    [InlineData(1000, 1500, 832, 1216, 832)]
    [InlineData(1000, 1300, 896, 1152, 896)]
    [InlineData(1000, 1000, 1024, 1024, 1024)]
    [InlineData(1000, 800, 1152, 896, 1152)]
    [InlineData(1000, 700, 1216, 832, 1216)]
    [InlineData(1500, 900, 1344, 768, 1344)]
    [InlineData(1000, 450, 1536, 640, 1536)]
    [InlineData(1000, 300, 1536, 640, 1000)]
    public void Preferred_SDXL_Sizes_Follow_The_Ratio_Bands(int width, int height, int preferredWidth, int preferredHeight, int scaledWidth)
    {
        var size = new DrawingSize(width, height);
        Assert.Equal(new DrawingSize(preferredWidth, preferredHeight), size.GetPreferredSize());
        // The scaled width is not always the preferred width: 1000×300 maps to 1536×640, yet keeps
        // width 1000 when scaled.
        var scaled = size.GetPreferredScaleSize();
        Assert.Equal(scaledWidth, scaled.Width);
        // The height must keep the ratio within one pixel: for 1000×800 scaled to width 1152,
        // integer division gives 800×1152/1000 = 921, so 920 to 922 pass.
        Assert.InRange(scaled.Height, height * scaledWidth / width - 1, height * scaledWidth / width + 1);
    }
}
