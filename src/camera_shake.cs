using System;
using UnityEngine;
using UnityEngine.UI;
public class camera_shake : MonoBehaviour
{
    /// <summary>
    /// Set in Start, so it is null for calls made before this camera has started.
    /// </summary>
    public static camera_shake Instance;
    private Vector3 initialPosition;
    private bool isShaking = false;
    private float _amplitude = 0.1f;

    // Use this for initialization
    void Start()
    {
        Instance = this;
        // Shake offsets are measured from this rest position.
        initialPosition = transform.localPosition;
    }

    /// <summary>
    /// 振動開始
    /// </summary>
    /// <param name="amplitude">振動幅</param>
    /// <param name="duration">持続時間</param>
    public void Shake(float amplitude, float duration)
    {
        _amplitude = amplitude;
        isShaking = true;

        // Cancels a pending stop so a new shake lasts its full duration.
        CancelInvoke();
        Invoke("StopShaking", duration);
    }

    /// <summary>
    /// 振動停止
    /// </summary>
    public void StopShaking()
    {
        isShaking = false;
        transform.localPosition = initialPosition;
    }

    void Update()
    {
        if (isShaking)
        {
            // Random offset up to the amplitude in any direction, including z. StopShaking puts the
            // camera back at rest.
            transform.localPosition = initialPosition + UnityEngine.Random.insideUnitSphere * _amplitude;
        }
    }
}
