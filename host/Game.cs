// The engine's part of the start: it builds the scene, runs the frames and passes on the player's
// input, typed as commands. The tests drive the game through this class too.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Game
{
    /// <summary>
    /// One fixed step of a sixtieth of a second per frame, so how far time advances depends only on
    /// how many frames are stepped.
    /// </summary>
    public const float FrameTime = 1f / 60;
    public readonly Scene scene;

    public Game(string prefsFile, int seed)
    {
        // The engine is reset with the prefs file and seed before the scene is built. One frame is
        // then stepped, so the game has already run once when the constructor returns.
        Engine.Reset(prefsFile, seed);
        scene = Scene.Build();
        Frame();
    }

    public void Frame() => Engine.Frame(FrameTime);

    public void Wait(float seconds)
    {
        // The duration is rounded to whole frames: 0.5 seconds is 30 frames, 0.01 seconds is 0.6
        // and rounds to 1, and 0.008 seconds is 0.48 and rounds to none. Math.Round rounds halves
        // to even, so a 2.5-frame wait steps 2. A negative wait steps nothing.
        for (int i = 0; i < Math.Round(seconds / FrameTime); i++) Frame();
    }

    /// <summary>The open pages, by name.</summary>
    public List<string> Pages() => Children(scene.canvas).Where(p => p.gameObject.activeSelf).Select(p => p.name).ToList();

    /// <summary>Every text shown, as page.name.</summary>
    public Dictionary<string, string> Texts()
    {
        // Keys are the page name, a dot and the name of any shown descendant. A later element with
        // the same page and name overwrites an earlier one.
        var texts = new Dictionary<string, string>();
        // Only active top-level pages are read. Shown then drops inactive descendants together
        // with their whole subtrees.
        foreach (var page in Children(scene.canvas).Where(p => p.gameObject.activeSelf))
            foreach (var t in Shown(page))
                if (t.GetComponent<Text>() is Text text) texts[page.name + "." + t.name] = text.text;
        return texts;
    }

    /// <summary>The buttons, and the tap-through overlay, that can be clicked now.</summary>
    public List<string> Buttons() => Shown(scene.canvas)
        .Where(t => t.GetComponent<Button>() != null || t.GetComponent<IPointerClickHandler>() != null).Select(t => t.name).ToList();

    /// <summary>
    /// Returns false without stepping a frame when nothing matches. On success one frame follows,
    /// so the click's effects are visible to the next query.
    /// </summary>
    public bool Click(string name)
    {
        // A name matches as typed or with a leading underscore, so "click playGame" finds
        // "_playGame". LastOrDefault takes the last match in Shown's depth-first order: if both
        // the settings and pause pages were open, "_back" would press the pause page's button,
        // since pause comes after settings under the canvas.
        var target = Shown(scene.canvas).LastOrDefault(t => (t.GetComponent<Button>() != null || t.GetComponent<IPointerClickHandler>() != null)
            && (t.name == name || t.name == "_" + name));
        if (target == null) return false;
        // A Button runs its own onClick listeners directly. Any other match is a click handler and
        // receives an empty PointerEventData.
        if (target.GetComponent<Button>() is Button button) button.onClick.Invoke();
        else target.GetComponent<IPointerClickHandler>().OnPointerClick(new PointerEventData());
        Frame();
        return true;
    }

    /// <summary>A finger (or, with mouse, the mouse) presses the world point for one frame and lifts.</summary>
    public void Tap(float x, float y, bool mouse = false)
    {
        // The world point goes through the scene camera because the pointer is set in screen
        // pixels.
        Vector2 screen = scene.camera.WorldToScreenPoint(new Vector3(x, y, 0));
        // The third argument is true for a finger and false for the mouse. Press and lift each get
        // their own frame, so Began and Ended are seen in separate updates.
        Input.SetPointer(screen, TouchPhase.Began, !mouse);
        Frame();
        Input.SetPointer(screen, TouchPhase.Ended, !mouse);
        Frame();
    }

    /// <summary>Press at the middle of the screen, move the pointer dy pixels over five frames, release.</summary>
    public void Drag(float dy)
    {
        // Starts at the centre of the camera's pixel area, 360,600 for the 720 by 1200 camera
        // Scene builds. The drag is always a touch.
        var start = new Vector2(scene.camera.pixelWidth / 2f, scene.camera.pixelHeight / 2f);
        Input.SetPointer(start, TouchPhase.Began, true);
        Frame();
        // Moves in five equal steps, one frame each: dy 100 gives offsets 20, 40, 60, 80 and 100.
        // The release adds a frame at the full offset, so a drag takes seven frames in all.
        for (int i = 1; i <= 5; i++)
        {
            Input.SetPointer(start + new Vector2(0, dy * i / 5), TouchPhase.Moved, true);
            Frame();
        }
        Input.SetPointer(start + new Vector2(0, dy), TouchPhase.Ended, true);
        Frame();
    }

    public void Back()
    {
        // Escape is pressed, then one frame is stepped so the press falls inside an update.
        Input.PressKey(KeyCode.Escape);
        Frame();
    }

    /// <summary>The balls of the run still in the cup's life trigger.</summary>
    public List<Transform> BallsInCup()
    {
        // With no cup in play the result is an empty list.
        Transform cup = CupsManager.instance.CupGame();
        if (cup == null) return new List<Transform>();
        // "life" is the 2 by 2 trigger that Scene.MakeCup places 2 units above the cup's centre.
        var life = cup.Find("life").GetComponent<Collider2D>();
        // Only direct children of the ball pool are tested, and only their centres, not their
        // radius.
        return Children(BallsManager.instance.ballPools).Where(b => Inside(life, b.position)).ToList();
    }

    /// <summary>Moves n balls of the cup out over its rim and lets them fall: the bounce the plain physics lacks.</summary>
    public int Spill(int n)
    {
        Transform cup = CupsManager.instance.CupGame();
        // With no cup, this list is empty, so cup is never read below and 0 is returned.
        var balls = BallsInCup().Take(n).ToList();
        for (int i = 0; i < balls.Count; i++)
            balls[i].position = new Vector3(cup.position.x + (i % 2 == 0 ? 1.6f : -1.6f), cup.position.y, 0);
        Frame();
        return balls.Count;
    }

    /// <summary>
    /// Strict test of a point against Center and Extents (half sizes). A point exactly on an edge
    /// counts as outside.
    /// </summary>
    static bool Inside(Collider2D c, Vector2 p) => Math.Abs(p.x - c.Center.x) < c.Extents.x && Math.Abs(p.y - c.Center.y) < c.Extents.y;

    /// <summary>
    /// Yields direct children by index and skips null entries. childCount is read lazily, which is
    /// why MarkAll copies the sequence with ToList before acting on it.
    /// </summary>
    static IEnumerable<Transform> Children(Transform parent)
    {
        for (int i = 0; i < parent.childCount; i++)
            if (parent.GetChild(i) != null) yield return parent.GetChild(i);
    }

    /// <summary>
    /// Depth-first, each parent before its subtree. An inactive node hides its whole subtree, even
    /// children whose own activeSelf is true.
    /// </summary>
    static IEnumerable<Transform> Shown(Transform parent)
    {
        foreach (var child in Children(parent))
        {
            if (!child.gameObject.activeSelf) continue;
            yield return child;
            foreach (var inner in Shown(child)) yield return inner;
        }
    }

    /// <summary>The play field in view, one character a world unit.</summary>
    public string Field()
    {
        Vector3 c = scene.camera.transform.position;
        // The left column is the floor of camera x minus the half width in world units. With
        // orthographicSize 10 and an aspect of 0.6, the half width is 6: at camera x 0, left is -6
        // and width is round(12) = 12.
        int left = (int)Math.Floor(c.x - scene.camera.orthographicSize * scene.camera.aspect);
        int width = (int)Math.Round(2 * scene.camera.orthographicSize * scene.camera.aspect);
        // The top row label is floor(camera y + 10) - 1 and there are 20 rows. At camera y 0 the
        // labels run from 9 down to -10, and each row covers [label, label+1).
        int top = (int)Math.Floor(c.y + Scene.ViewHalfHeight) - 1, rows = (int)(2 * Scene.ViewHalfHeight);
        var grid = new char[rows, width];
        for (int r = 0; r < rows; r++)
            for (int x = 0; x < width; x++) grid[r, x] = '.';
        void Mark(Vector2 center, Vector2 extents, char mark)
        {
            for (int r = 0; r < rows; r++)
                for (int x = 0; x < width; x++)
                {
                    // Each cell's centre, relative to the box centre, is tested against half-open
                    // extents. A ball with extents raised to 0.5 and centred at x 2.3 marks only
                    // the cell centred at 2.5 (offset 0.2), not the one at 1.5 (offset -0.8).
                    float cx = left + x + 0.5f - center.x, cy = top - r + 0.5f - center.y;
                    if (cx >= -extents.x && cx < extents.x && cy >= -extents.y && cy < extents.y) grid[r, x] = mark;
                }
        }
        void MarkAll(Transform holder, Func<Transform, char> mark)
        {
            foreach (var t in Children(holder).ToList())
            {
                var box = t.GetComponent<Collider2D>();
                // Extents below 0.5 are raised to 0.5 so a 0.25-radius ball still covers a cell.
                // Objects inactive in the hierarchy, or without a Collider2D, are skipped.
                if (t.gameObject.activeInHierarchy && box != null) Mark(box.Center, new Vector2(Math.Max(box.Extents.x, 0.5f), Math.Max(box.Extents.y, 0.5f)), mark(t));
            }
        }
        // Drawing order is precedence. Obstacles are drawn first, then model blocks, balls, the
        // cup and the finger, each overwriting earlier marks on shared cells.
        MarkAll(ObstacleManager.instance.obstaclePools, t => '=');
        foreach (var model in ModelManager.instance.modelpools.Where(m => m != null))
            MarkAll(model, t => t.tag == "special" ? '*' : '#');
        MarkAll(BallsManager.instance.ballPools, t => 'o');
        Transform cup = CupsManager.instance.CupGame();
        // The cup uses its real extents, with no 0.5 minimum.
        if (cup != null) Mark(cup.GetComponent<Collider2D>().Center, cup.GetComponent<Collider2D>().Extents, 'U');
        // The finger is drawn as one unit square around its transform position; it has no collider
        // read here.
        Mark(BossManager.instance.finger.position, new Vector2(0.5f, 0.5f), 'F');

        var text = new StringBuilder();
        // Two header lines go over the grid, indented six characters to match the five-wide row
        // label plus its space. Column -12 shows '-' above '2'.
        var signs = new StringBuilder("      ");
        var digits = new StringBuilder("    x ");
        for (int x = 0; x < width; x++)
        {
            signs.Append(left + x < 0 ? '-' : ' ');
            digits.Append(Math.Abs(left + x) % 10);
        }
        text.AppendLine(signs.ToString()).AppendLine(digits.ToString());
        // The row whose label equals the floored y of the best marker gets " <best" appended.
        int best = (int)Math.Floor(scene.bestMarker.position.y);
        for (int r = 0; r < rows; r++)
        {
            // The invariant culture keeps negative labels written the same way in any locale.
            text.Append((top - r).ToString(CultureInfo.InvariantCulture).PadLeft(5)).Append(' ');
            for (int x = 0; x < width; x++) text.Append(grid[r, x]);
            if (top - r == best) text.Append(" <best");
            text.AppendLine();
        }
        return text.ToString();
    }

    public string Show()
    {
        var text = new StringBuilder();
        text.AppendLine("pages: " + string.Join(" ", Pages()));
        text.AppendLine("texts: " + string.Join("  ", Texts().Select(t => t.Key + "=" + t.Value)));
        text.AppendLine("buttons: " + string.Join(" ", Buttons()));
        // Lists shown nodes whose names start with an underscore and that have an Image but no
        // Button, with each one's sprite name. A null sprite prints as nothing after the '='.
        text.AppendLine("pictures: " + string.Join(" ", Shown(scene.canvas)
            .Where(t => t.name.StartsWith("_") && t.GetComponent<Button>() == null && t.GetComponent<Image>() != null)
            .Select(t => t.name + "=" + t.GetComponent<Image>().sprite?.name)));
        // Scene builds this flash image fully transparent, so "flash: on" appears only once its
        // alpha has been raised.
        if (scene.canvas.Find("game").Find("flash").GetComponent<Image>().color.a > 0) text.AppendLine("flash: on");
        if (Time.timeScale == 0) text.AppendLine("time: stopped");
        // The skin list's vertical scroll position is printed only while the skins page is open.
        if (Pages().Contains("skins")) text.AppendLine("skin list at y " + ((RectTransform)scene.canvas.Find("skins").Find("skinList")).anchoredPosition.y);
        text.Append(Field());
        return text.ToString();
    }
}
