// The start program: does the engine's part (scenes, frames, touches, button presses) and plays the
// game's opening round as a new player would, from the splash to the first egg in its slot.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Entitas;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    static readonly Tally log = new Tally(Console.Out);

    public static int Main(string[] args)
    {
        Console.SetOut(log);
        Application.persistentDataPath = args.Length > 0 ? args[0] : Path.Combine(AppContext.BaseDirectory, "save");
        Say("data folder " + Application.persistentDataPath);
        // The game's internet probe (a GET of an outside page) goes to a loopback answer instead.
        WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + AnswerProbes() + "/");

        Scenes.Register();
        SceneManager.LoadScene("SplashScene");
        // GameController sets up the contexts afresh when MainScene wakes, so they are read each time.
        bool booted = Engine.RunUntil(() => SceneManager.GetActiveScene().name == "MainScene" && Contexts.sharedInstance.game.playerEntity != null
            && Contexts.sharedInstance.game.playerEntity.hasView && Popup("PopupTutorial").IsVisible(), 3000);
        Context game = Contexts.sharedInstance.game;
        Say(booted ? "MainScene is up, the claw is in place and the story popup is open" : "the game did not get ready");

        if (booted)
        {
            Say("closing the story popup");
            Press(Popup("PopupTutorial").transform.Find("Popup/Panel/Close"));
            Entity egg = null;
            Engine.RunUntil(() => (egg = TutorialEgg(game)) != null, 200);
            Say(egg == null ? "no egg came into the machine" : "the tutorial egg lies at " + egg.view.value.transform.position);
            if (egg != null) PlayRound(game, egg);
        }

        PlayerManager player = Singleton<PlayerManager>.Instance;
        bool inSlot = player.GetSlotContent(0) != null && GameObject.Find("/Canvas/SlotsContainer/Slots/Slot1").transform.Find("Item(Clone)") != null;
        Say("coins " + player.GetCoins() + ", gems " + player.GetPremiumCurrency() + ", tutorial step " + player.GetTutorialStep());
        for (int i = 0; i < 3; i++) Say("slot " + (i + 1) + ": " + (player.GetSlotContent(i) == null ? "empty" : player.GetSlotContent(i).element));
        // The player leaves: the app is paused (the game saves) and then quits, as on a device.
        Engine.Pause(true);
        Engine.Quit();
        Say(log.exceptions + " exception(s) logged; " + (inSlot ? "the egg is in its slot" : "no egg in the slot"));
        return inSlot ? 0 : 1;
    }

    /// <summary>Lets the claw grab the egg, return, and the reward phase open the get-egg popup, which
    /// it then closes.</summary>
    static void PlayRound(Context game, Entity egg)
    {
        Entity claw = game.playerEntity;
        Say("steering the claw over the egg and pressing grab");
        Drop(egg);
        bool grabbed = Engine.RunUntil(() => egg.isGrabbed, 100);
        Say(grabbed ? "the claw holds the egg and returns" : "the claw missed the egg");
        bool shown = Engine.RunUntil(() => Popup("PopupGetEgg").IsVisible(), 500);
        Say(shown ? "reward phase: the egg goes to a slot and the get-egg popup opens" : "the get-egg popup did not open");
        Engine.RunSeconds(0.5f);
        if (shown) Press(Popup("PopupGetEgg").transform.Find("Popup/Panel/Close"));
        Engine.RunSeconds(1f);
        Say("the claw is moving again: " + claw.isMovingPhase);
    }

    /// <summary>What a player does in a round: steers the claw over the item with touches beside the
    /// stick, presses grab, and lets the claw fall until it touches the item. watch runs each frame.</summary>
    public static void Drop(Entity item, Action watch = null)
    {
        watch = watch ?? delegate { };
        Entity claw = Contexts.sharedInstance.game.playerEntity;
        Transform clawView = claw.view.value.transform, itemView = item.view.value.transform;
        Rigidbody2D body = claw.rigidBody2D.value;
        for (int i = 0; i < 1000 && Math.Abs(itemView.position.x - clawView.position.x) > 0.05f; i++)
        {
            watch();
            // A touch right of the stick pushes right, left of it pushes left: aim for a speed that
            // shrinks as the claw nears the item.
            float want = Math.Max(-2f, Math.Min(2f, 3f * (itemView.position.x - clawView.position.x)));
            if (Math.Abs(want - body.velocity.x) > 0.1f)
                Input.AddTouch(new Touch { position = new Vector2(want > body.velocity.x ? 900f : 180f, 300f), phase = TouchPhase.Stationary });
            Engine.Frame();
        }
        ((IPointerDownHandler)Scenes.GrabButton).OnPointerDown(new PointerEventData(null));
        Engine.RunUntil(() => { watch(); return claw.isFallingPhase; }, 10);
        Transform grabbingPoint = claw.grabbingPosition.value;
        Engine.RunUntil(() => { watch(); return !claw.isFallingPhase || grabbingPoint.position.y <= itemView.position.y + 0.25f; }, 500);
        if (claw.isFallingPhase) Engine.Collide(clawView.gameObject, itemView.gameObject);
    }

    static Entity TutorialEgg(Context game)
    {
        foreach (Entity e in game.GetGroup(GameMatcher.Egg).GetEntities())
            if (e.hasView && e.hasDataId && e.dataId.value == "EGG_TUTORIAL") return e;
        return null;
    }

    static PopupBaseController Popup(string name)
    {
        GameObject popup = Singleton<PopupManager>.Instance.GetPopup(name);
        return popup == null ? null : popup.GetComponent<PopupBaseController>();
    }

    /// <summary>A button press, as the engine's event system delivers it.</summary>
    static void Press(Transform button)
    {
        button.GetComponent<Button>().onClick.Invoke();
        Engine.Frame();
    }

    static void Say(string message) { Console.WriteLine("Example: " + message); }

    /// <summary>A loopback listener that answers every request with an empty 200 OK; its port.</summary>
    public static int AnswerProbes()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        var thread = new Thread(() =>
        {
            byte[] answer = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: 0\r\nConnection: close\r\n\r\n"), buffer = new byte[4096];
            while (true)
            {
                using (TcpClient client = listener.AcceptTcpClient())
                {
                    NetworkStream stream = client.GetStream();
                    string request = "";
                    int n;
                    while (!request.Contains("\r\n\r\n") && (n = stream.Read(buffer, 0, buffer.Length)) > 0) request += Encoding.ASCII.GetString(buffer, 0, n);
                    stream.Write(answer, 0, answer.Length);
                }
            }
        });
        thread.IsBackground = true;
        thread.Start();
        return ((IPEndPoint)listener.LocalEndpoint).Port;
    }

    /// <summary>The console, counting the exceptions the engine logs.</summary>
    sealed class Tally : TextWriter
    {
        readonly TextWriter inner;
        public int exceptions;

        public Tally(TextWriter inner) { this.inner = inner; }

        public override Encoding Encoding { get { return inner.Encoding; } }

        public override void Write(char value) { inner.Write(value); }

        public override void WriteLine(string value)
        {
            if (value != null && value.StartsWith("Exception:")) exceptions++;
            inner.WriteLine(value);
        }
    }
}
