/*
 * Service that watches the Escape key, which Unity maps to the Android back button, and sorts each
 * press by how long it was held, using unscaled time. A release within 0.25 s raises OnShortPress.
 * A release within 0.75 s asks OVRManager for the platform quit confirmation, and longer holds do
 * nothing. Initialize and Dispose only set their flags.
 */
using System;
using Assets.GameLogic;
using SimpleGameCore.Runtime.Application.Interfaces;
using SimpleGameCore.Runtime.Extentions;
using UnityEngine;

public class OVRService : MonoBehaviour , IService
{
    private const float ShortPressDuration = 0.25f;
    private const float LongPressDuration = 0.75f;
    private float _startPressTime;

    public event Action OnShortPress;

    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Unscaled time keeps the measurement correct when Time.timeScale is changed or zero.
            _startPressTime = Time.unscaledTime;
        }

        if (Input.GetKeyUp(KeyCode.Escape))
        {
            // For example, a 0.2 s hold raises OnShortPress, a 0.5 s hold opens the quit
            // confirmation, and a 1 s hold does neither.
            if (Time.unscaledTime - _startPressTime <= ShortPressDuration)
            {
                OnShortPress.SafeInvoke();
            }
            else if (Time.unscaledTime - _startPressTime <= LongPressDuration)
            {
                OVRManager.PlatformUIConfirmQuit();
            }
        }
    }

    public void Dispose()
    {
        IsDisposed = true;
    }

    public bool IsDisposed { get; private set; }

    public void Initialize()
    {
        IsInitialized = true;
    }

    public bool IsInitialized { get; private set; }
}
