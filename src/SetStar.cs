/*
 * Drives the level-win presentation. Start clears Func's win flag and stores the pixel size of the
 * _khungGamePlay frame. _isWin starts the _delay coroutine once and sets the flag; _noWin stops
 * all coroutines, hides the stars and effect, and re-arms the sequence. _delay shows _3, _2 and _1
 * one second apart, replaying each one's TweenScale, then captures the frame region of the screen
 * into _img. It then hides the frame, shows _pnlWin, and sets the next level's PlayerPrefs key to
 * 1. When GamePlayManager._setStar is at least the stored star value, the capture is shrunk, kept
 * in Func and written as a PNG.
 */
using UnityEngine;
using System.Collections;

public class SetStar : MonoBehaviour
{
    public RectTransform _khungGamePlay;
    public GameObject _pnlWin;
    public GameObject _3;
    public GameObject _2;
    public GameObject _1;
    public UI2DSprite _img;
    private Texture2D _tex;
    public GamePlayManager _gamePlayerManager;
    public Coroutine _c;
    public GameObject _effectWin;
    void Start()
    {
        Func._instance.IsWin = false;
        int width = Screen.width;
        int height = Screen.height;

        RectTransform canvas = _khungGamePlay.GetComponentInParent<Canvas>().GetComponent<RectTransform>();
        // Converts the frame's corners into fractions of the canvas, then maps those fractions
        // onto the full screen, which treats the canvas as covering the screen; for example, a
        // frame from 10% to 90% of a 1080-wide screen spans 108 to 972, or 864 pixels.
        Vector2 canvasMin = canvas.TransformPoint(canvas.rect.min);
        Vector2 canvasMax = canvas.TransformPoint(canvas.rect.max);
        Vector2 frameMin = _khungGamePlay.TransformPoint(_khungGamePlay.rect.min);
        Vector2 frameMax = _khungGamePlay.TransformPoint(_khungGamePlay.rect.max);

        Vector2 canvasSize = (canvasMax - canvasMin);
        Vector2 frameLocalMin = frameMin - canvasMin;
        Vector2 frameLocalMax = frameMax - canvasMin;

        Vector2 normalizedMin = new Vector2(frameLocalMin.x / canvasSize.x, frameLocalMin.y / canvasSize.y);
        Vector2 normalizedMax = new Vector2(frameLocalMax.x / canvasSize.x, frameLocalMax.y / canvasSize.y);

        Vector2 screenMin = Vector2.zero;
        Vector2 screenMax = new Vector2(width, height);

        Vector2 screenFrameMin = new Vector2(
            Mathf.Lerp(screenMin.x, screenMax.x, normalizedMin.x),
            Mathf.Lerp(screenMin.y, screenMax.y, normalizedMin.y));
        Vector2 screenFrameMax = new Vector2(
            Mathf.Lerp(screenMin.x, screenMax.x, normalizedMax.x),
            Mathf.Lerp(screenMin.y, screenMax.y, normalizedMax.y));

        Vector2 screenFrameSize = screenFrameMax - screenFrameMin;

        // The sizes are truncated to whole pixels before being stored.
        Func._instance.RectX = (int)screenFrameSize.x;
        Func._instance.RectY = (int)screenFrameSize.y;
    }

    IEnumerator _showDelay(float time, Transform trans)
    {
        yield return new WaitForSeconds(time);
        // Activates trans after the wait and sets the same next-level key that _delay sets.
        trans.gameObject.SetActive(true);
        PlayerPrefs.SetInt("Level" + (Func._instance.LevelSelect + 1).ToString(), 1);
    }

    public void _hide3()
    {
        _3.SetActive(false);
    }
    public void _hide2()
    {
        _2.SetActive(false);
    }
    public void _hide1()
    {
        _1.SetActive(false);
    }

    public void _isWin()
    {
        // _c keeps repeated calls from starting a second sequence until _noWin clears it.
        if (_c == null)
        {
            _c = StartCoroutine(_delay());
        }
        Func._instance.IsWin = true;
    }

    public void _noWin()
    {
        // Stops every coroutine on this component, including a running _delay or _screenShot, so a
        // win can be withdrawn partway through the sequence.
        StopAllCoroutines();
        if (_3 != null)
        {
            _3.SetActive(false);
        }
        if (_2 != null)
        {
            _2.SetActive(false);
        }
        if (_1 != null)
        {
            _1.SetActive(false);
        }
        _effectWin.SetActive(false);
        Func._instance.IsWin = false;
        _c = null;
    }
    IEnumerator _delay()
    {
        yield return new WaitForSeconds(0f);
        _3.SetActive(true);

        // Resetting and then enabling the tween replays the scale animation from its start on
        // every win.
        _3.GetComponent<TweenScale>().ResetToBeginning();
        _3.GetComponent<TweenScale>().enabled = true;

        yield return new WaitForSeconds(1f);
        _2.SetActive(true);

        _2.GetComponent<TweenScale>().ResetToBeginning();
        _2.GetComponent<TweenScale>().enabled = true;

        yield return new WaitForSeconds(1f);
        _1.SetActive(true);

        _1.GetComponent<TweenScale>().ResetToBeginning();
        _1.GetComponent<TweenScale>().enabled = true;

        yield return new WaitForSeconds(0.9f);

        // _1 is inactive when _screenShot reads the screen, while _2 and _3 stay active.
        _1.SetActive(false);

        StartCoroutine(_screenShot());

        yield return new WaitForSeconds(0.1f);
        // This runs 0.1 seconds after the capture starts, by which point _screenShot has already
        // read the pixels, so the frame is still visible when captured.
        _khungGamePlay.gameObject.SetActive(false);
        _pnlWin.SetActive(true);
        PlayerPrefs.SetInt("Level" + (Func._instance.LevelSelect + 1).ToString(), 1);
        _effectWin.SetActive(false);
    }


    IEnumerator _screenShot()
    {
        // _setStarWin runs before the end-of-frame wait, so any screen change it makes is included
        // in the capture.
        _gamePlayerManager._setStarWin();
        // ReadPixels needs the frame fully rendered, and waiting for the end of the frame provides
        // that.
        yield return new WaitForEndOfFrame();
        int width = Screen.width;
        int height = Screen.height;
        RectTransform canvas = _khungGamePlay.GetComponentInParent<Canvas>().GetComponent<RectTransform>();
        Vector2 canvasMin = canvas.TransformPoint(canvas.rect.min);
        Vector2 canvasMax = canvas.TransformPoint(canvas.rect.max);
        Vector2 frameMin = _khungGamePlay.TransformPoint(_khungGamePlay.rect.min);
        Vector2 frameMax = _khungGamePlay.TransformPoint(_khungGamePlay.rect.max);

        Vector2 canvasSize = (canvasMax - canvasMin);
        Vector2 frameLocalMin = frameMin - canvasMin;
        Vector2 frameLocalMax = frameMax - canvasMin;

        Vector2 normalizedMin = new Vector2(frameLocalMin.x / canvasSize.x, frameLocalMin.y / canvasSize.y);
        Vector2 normalizedMax = new Vector2(frameLocalMax.x / canvasSize.x, frameLocalMax.y / canvasSize.y);

        Vector2 screenMin = Vector2.zero;
        Vector2 screenMax = new Vector2(width, height);

        Vector2 screenFrameMin = new Vector2(
            Mathf.Lerp(screenMin.x, screenMax.x, normalizedMin.x),
            Mathf.Lerp(screenMin.y, screenMax.y, normalizedMin.y));
        Vector2 screenFrameMax = new Vector2(
            Mathf.Lerp(screenMin.x, screenMax.x, normalizedMax.x),
            Mathf.Lerp(screenMin.y, screenMax.y, normalizedMax.y));

        Vector2 screenFrameSize = screenFrameMax - screenFrameMin;



        // The size is truncated after adding one; for example, 863.6 becomes 864. ReadPixels below
        // copies the unrounded frame rectangle into the lower-left corner of the texture.
        _tex = new Texture2D(
           (int)(screenFrameSize.x + 1),
           (int)(screenFrameSize.y + 1),

            TextureFormat.RGB24, false
            );










        // Reads from the current screen starting at the frame's lower-left screen corner and
        // writes to texture position 0,0.
        _tex.ReadPixels(
                new Rect(screenFrameMin.x, screenFrameMin.y, screenFrameSize.x, screenFrameSize.y),
                0, 0
            );
        _tex.Apply();

        _tex.wrapMode = TextureWrapMode.Clamp;


        // The sprite covers the frame size with a bottom-left pivot.
        _img.sprite2D = Sprite.Create(_tex,
            new Rect(0.0f, 0.0f, screenFrameSize.x, screenFrameSize.y)
            , Vector2.zero);
        // The folder is created before the save coroutine runs; a failure here is ignored, and the
        // write then ends up in initsaveimg's catch block.
        _checkFolder();
        StartCoroutine(_saveImg());

        _effectWin.SetActive(true);
    }
    public IEnumerator _saveImg()
    {
        initsaveimg();

        yield return null;
    }

    void initsaveimg()
    {
        try
        {
            // A level with no stored star value compares against 0, because PlayerPrefs.GetInt
            // defaults to 0.
            if (GamePlayManager._setStar >= PlayerPrefs.GetInt("Level" + Func._instance.LevelSelect + "Star"))
            {
                // The width becomes 182 and the height keeps the aspect ratio through integer
                // division; for example, 865 by 601 gives 182 by 126.
                _tex = ScaleTexture(_tex, 182, 182 * _tex.height / _tex.width);
                // Stores the shrunken sprite in Func's per-level array at the LevelSelect index.
                Func._instance._tex[Func._instance.LevelSelect] = Sprite.Create(_tex,
                    new Rect(0.0f, 0.0f, _tex.width, _tex.height)
                    , Vector2.zero);
                byte[] tmpImage = _tex.EncodeToPNG();
                // The file name is Level followed by the level number and .png, in a fixed storage
                // folder; WriteAllBytes replaces any earlier file.
                string pathTMP = System.IO.Path.Combine("/sdcard/brainlines/", "Level" + Func._instance.LevelSelect.ToString() + ".png");
                System.IO.File.WriteAllBytes(pathTMP, tmpImage);


            }


        }
        catch (System.Exception e)
        {
            Debug.Log(e);
        }
        // The component is disabled after the save attempt whether or not it threw; disabling does
        // not stop coroutines that are already running.
        enabled = false;
    }

    void _checkFolder()
    {
        try
        {
            if (!System.IO.Directory.Exists("/sdcard/brainlines/"))
            {
                System.IO.Directory.CreateDirectory("/sdcard/brainlines/");
            }
        }
        catch (System.Exception)
        {

        }
    }

    /// <summary>
    /// Bilinear resampling: each target pixel samples the source at its normalized position, so
    /// column 91 of 182 samples u = 0.5, with one CPU call per pixel.
    /// </summary>
    Texture2D ScaleTexture(Texture2D source, int targetWidth, int targetHeight)
    {
        Texture2D result = new Texture2D(targetWidth, targetHeight, source.format, false);

        for (int i = 0; i < result.height; ++i)
        {
            for (int j = 0; j < result.width; ++j)
            {
                Color newColor = source.GetPixelBilinear((float)j / result.width, (float)i / result.height);
                result.SetPixel(j, i, newColor);
            }
        }
        result.Apply();
        return result;
    }
}
