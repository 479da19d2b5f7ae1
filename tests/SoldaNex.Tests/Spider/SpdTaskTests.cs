using System.Collections;
using System.IO;
using System.Net;
using System.Threading;
using SoldaNex.Data;
using SoldaNex.Spider;
using SoldaNex.Task;
using SoldaNex.TextLib;
using Xunit;

namespace SoldaNex.Tests.Spider
{
    public class SpdTaskTests
    {
        // a down.*.config as M_General_Download reads it; {U} is the server, {D} the config folder
        const string Config = "<SpdData><Config key='PageEncoding' value='UTF-8'/><Config key='MaxErrorRetryTimes' value='2'/>"
            + "<Task id='task_get_catitems'>"
            + "<Step id='get' action='get' failure='STEP_END'><In name='catpageurl' source='arg'/><Out name='page' from='Text' store='cache'/></Step>"
            + "<Step action='parse'><Param name='template'>item</Param><Param name='match_mode'>loop</Param><Param name='match_group'>1,2</Param>"
            + "<In name='page' source='cache'/><Out name='itemlist' from='LoopList' store='cache'/></Step>"
            + "<Step action='parse' success='get'><Param name='template'>next</Param><Param name='match_mode'>single</Param><Param name='match_group'>1</Param>"
            + "<In name='page' source='cache'/><Out name='catpageurl' from='MatchText:1:1' store='arg'/></Step>"
            + "<Step action='filter'><Param name='type'>addbaseurl</Param><Param name='baseurl_argkey'>catpageurl</Param>"
            + "<In name='itemlist' source='cache'/><Out name='itemlist' from='FilterObject' store='cache'/></Step></Task>"
            + "<Task id='task_bad'><Step action='replace'><Param name='old'>a</Param><Param name='new'>arg:none</Param><In name='s' source='fix'>a</In></Step></Task>"
            + "<Task id='task_rules'>"
            + "<Step action='get' failure='price'><In name='url' source='fix'>{U}missing</In><Out name='page' from='Text' store='cache'/></Step>"
            + "<Step action='math'><In name='x' source='fix'>1</In><Out name='wrong' from='Text' store='cache'/></Step>"
            + "<Step id='price' action='replace'><Param name='old'>,</Param><Param name='new'>.</Param><In name='p' source='fix'>12,5</In><Out name='price' from='Text' store='arg'/></Step>"
            + "<Step action='math'><Param name='operator'>*</Param><Param name='rvalue'>2</Param><In name='price' source='arg'/><Out name='total' from='Text' store='cache'/></Step>"
            + "<Step action='post'><In name='posturl' source='fix'>{U}echo</In><In name='postdata' source='arg'/><Out name='echo' from='Text' store='cache'/></Step>"
            + "<Step action='split'><Param name='delimiter'>;,</Param><In name='s' source='fix'> a;b ,c</In><Out name='parts' from='StringList' store='cache'/></Step>"
            + "<Step action='filter'><Param name='type'>trim</Param><In name='parts' source='cache'/>"
            + "<Out name='parts' from='FilterObject' store='cache'/><Out name='{D}/parts.txt' from='FilterObject' store='file'/></Step>"
            + "<Step action='math' skip='true' go='STEP_END'/><Step action='math'><In name='x' source='fix'>1</In><Out name='wrong' from='Text' store='cache'/></Step></Task>"
            + "<Task id='task_get_image'>"
            + "<Step action='get'><In name='itemurl' source='arg'/><Out name='page' from='Text' store='cache'/></Step>"
            + "<Step action='parse'><Param name='template'>img</Param><Param name='match_mode'>loop</Param><Param name='match_group'>1</Param>"
            + "<In name='page' source='cache'/><Out name='url' from='LoopList' store='cache'/></Step>"
            + "<Step action='getfile'><In name='url' source='cache'/><In name='savedir' source='arg'/>"
            + "<Out name='imgfiles' from='SavedFiles' store='cache'/><Out name='downloadSuccess' from='Success' store='cache'/></Step></Task>"
            + "<Template id='item'>&lt;li&gt;&lt;a href=\"(.*?)\"&gt;(.*?)&lt;/a&gt;</Template>"
            + "<Template id='next'>class=\"next\" href=\"(.*?)\"</Template><Template id='img'>&lt;img src=\"(.*?)\"</Template></SpdData>";

        private static void Serve(HttpListenerContext c)
        {
            string u = c.Request.Url.GetLeftPart(System.UriPartial.Authority) + "/";
            string path = c.Request.Url.AbsolutePath;
            if (path == "/p1")
                LocalHttpServer.Reply(c, "<li><a href=\"item1.html\"> One </a></li><li><a href=\"/shop/item2.html\">Two</a></li><a class=\"next\" href=\"" + u + "p2\">");
            else if (path == "/p2")
                LocalHttpServer.Reply(c, "<li><a href=\"item3.html\">Three</a></li>");
            else if (path == "/item")
                LocalHttpServer.Reply(c, "<img src=\"" + u + "a.png\"><img src=\"" + u + "c.htm\"><img src=\"" + u + "b.png?v=2\"><img src=\"" + u + "e/\">");
            else if (path == "/echo")
                LocalHttpServer.Reply(c, "got " + new StreamReader(c.Request.InputStream).ReadToEnd());
            else if (path.EndsWith(".png") || path == "/e/")
                LocalHttpServer.Reply(c, "image/png", new byte[] { 1, 2 });
            else if (path == "/c.htm")
                LocalHttpServer.Reply(c, "<html/>");
            else
                c.Response.StatusCode = 404;
        }

        private static SpdData Load(TempDir dir, string url)
        {
            File.WriteAllText(dir.File("down.test.config"), Config.Replace("{U}", url).Replace("{D}", dir.Path));
            SpdData data = new SpdData();
            data.ReadXml(dir.File("down.test.config"));
            return data;
        }

        private static SpdTaskBase NewTask(SpdData data, TempDir dir, string taskId, string arg, object value)
        {
            SpdTaskBase task = new SpdTaskBase(data, null, dir.Path, null);
            task.RunTaskId = taskId;
            task.Args.Set(arg, value);
            return task;
        }

        [Fact]
        public void PoolTaskFollowsNextPageAndCachesItsItems()
        {
            using (LocalHttpServer server = new LocalHttpServer(Serve))
            using (TempDir dir = new TempDir())
            {
                SpdData data = Load(dir, server.Url);
                SpdTaskBase task = NewTask(data, dir, "task_get_catitems", "catpageurl", server.Url + "p1");
                // what a pool thread runs: a step's exception must not leave it (it ends the program)
                NewTask(data, dir, "task_bad", "x", "").RunInPool();
                Scheduler pool = new Scheduler(null, (TaskPoolNotifyHandler)null, null);
                pool.AddTask(task);
                pool.BeginTaskPool();
                for (int i = 0; i < 200 && (pool.TaskCount > 0 || pool.ThreadCount > 0); i++)
                    Thread.Sleep(50);
                ArrayList items = (ArrayList)task.Cache.Get("itemlist");
                Assert.Equal(3, items.Count);
                Assert.Equal(new string[] { server.Url + "item1.html", " One " }, items[0]);
                Assert.Equal(new string[] { server.Url + "shop/item2.html", "Two" }, items[1]);
                Assert.Equal(new string[] { server.Url + "item3.html", "Three" }, items[2]);
            }
        }

        [Fact]
        public void FailedGetTakesItsFailureJumpAndStepsApplyTheirRules()
        {
            using (LocalHttpServer server = new LocalHttpServer(Serve))
            using (TempDir dir = new TempDir())
            {
                SpdTaskBase task = NewTask(Load(dir, server.Url), dir, "task_rules", "postdata", "q=1");
                task.Run();
                Assert.Null(task.Cache.Get("wrong"));
                Assert.Equal("12.5", task.Args.Get("price"));
                Assert.Equal("25", task.Cache.Get("total"));
                Assert.Equal("got q=1", task.Cache.Get("echo"));
                Assert.Equal(new object[] { "a", "b", "c" }, ((ArrayList)task.Cache.Get("parts")).ToArray());
                Assert.Equal(new string[] { "a", "b", "c" }, File.ReadAllLines(dir.File("parts.txt")));
            }
        }

        [Fact]
        public void GetFileSavesEveryImageOfTheListAndNoOtherContent()
        {
            using (LocalHttpServer server = new LocalHttpServer(Serve))
            using (TempDir dir = new TempDir())
            {
                SpdTaskBase task = NewTask(Load(dir, server.Url), dir, "task_get_image", "itemurl", server.Url + "item");
                task.Args.Set("savedir", dir.Path);
                task.Run();
                // each file is named by its address, a query string or a closing slash included
                System.Func<string, string, string> saved = (url, ext) => dir.File(TextHelper.MD5(server.Url + url).ToLower() + ext);
                Assert.Equal(new object[] { saved("a.png", ".png"), saved("b.png?v=2", ".png"), saved("e/", "") }, ((ArrayList)task.Cache.Get("imgfiles")).ToArray());
                Assert.Equal(true, task.Cache.Get("downloadSuccess"));
                Assert.False(File.Exists(saved("c.htm", ".htm")));
            }
        }
    }
}
