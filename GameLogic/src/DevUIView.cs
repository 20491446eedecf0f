/*
 * Developer overlay that shows, on each frame, a smoothed current FPS and the lowest FPS seen.
 * Both are coloured from green at 60 to red at 50 or below.
 */
using SimpleGameCore.Runtime.Services.UI.UIViews;
using UnityEngine;
using UnityEngine.UI;

public class DevUIView : BaseUIView<DevUIViewModel>
{
    [SerializeField] private Text _minFpsText;
    [SerializeField] private Text _fpsAndMsText;
    private float _deltaTime;
    /// <summary>
    /// Starts at 60, so only drops below 60 are recorded, and the minimum is never reset while the
    /// view exists.
    /// </summary>
    private float _minFPS = 60;
    
    private void Update()
    {
        _fpsAndMsText.gameObject.SetActive(true);
        // Exponential moving average: each frame moves 10% toward the latest delta. For example,
        // an average of 0.016 and a 0.026 s frame give 0.017.
        _deltaTime += (Time.deltaTime - _deltaTime) * 0.1f;
        float fps = 1.0f / _deltaTime;

        if (fps < _minFPS)
        {
            _minFPS = fps;
        }

        _minFpsText.text = "min fps:" + _minFPS.ToString("n1");
        _minFpsText.color = GetColor(_minFPS);

        _fpsAndMsText.text = "cur fps" + fps.ToString("n1");
        _fpsAndMsText.color = GetColor(fps);
    }

    private Color GetColor(float fps)
    {
        // For example, 55 fps gives t = 0.5, halfway between green and red.
        var t = Mathf.Clamp01((60f - fps) / 10);
        return Color.Lerp(Color.green, Color.red, t);
    }

    protected override void OnShow(DevUIViewModel viewModel)
    {
        gameObject.SetActive(true);
    }

    protected override void OnHide()
    {
        gameObject.SetActive(false);
    }

    protected override void OnViewModelUpdate(DevUIViewModel viewModel)
    {
    }
}
