/*
 * Receives the NGUI input messages that hit no other collider, by registering its GameObject as
 * UICamera.fallThrough, and republishes them as C# events for other code to subscribe to. Most
 * handlers only forward the message. The press, drag and pinch handlers also track IsPressing,
 * IsDragging and IsPinching. A drag with two or more touches becomes a pinch, reported as the
 * ratio of the current finger distance to the distance when the pinch began. The pinch ends on a
 * release that leaves fewer than two touches.
 */
using UnityEngine;

public class FallThroughCatcher : SingletonMonoBehaviour<FallThroughCatcher>
{
    /// <summary>
    /// Every event starts with an empty handler, so raising it with no subscribers does not throw.
    /// </summary>
    public event System.Action<bool> onPress = (a) => { };
    public event System.Action onPressStart = () => { };
    public event System.Action onPressEnd = () => { };
    public event System.Action<bool> onSelect = (a) => { };
    public event System.Action onClick = () => { };
    public event System.Action onDoubleClick = () => { };
    public event System.Action onDragStart = () => { };
    public event System.Action onDragEnd = () => { };
    public event System.Action<Vector2> onDrag = (a) => { };
    public event System.Action<GameObject> onDragOver = (a) => { };
    public event System.Action<GameObject> onDragOut = (a) => { };
    public event System.Action<float> onPinch = (a) => { };
    public event System.Action onPinchStart = () => { };
    public event System.Action onPinchEnd = () => { };
    public event System.Action<bool> onHover = (a) => { };
    public event System.Action<float> onScroll = (a) => { };
    public event System.Action<KeyCode> onKey = (a) => { };
    public event System.Action<GameObject> onDrop = (a) => { };
    public event System.Action<string> onInput = (a) => { };
    public event System.Action<bool> onTooltip = (a) => { };
    public event System.Action onSubmit = () => { };

    private bool _isPinching;
    public bool IsPinching
    {
        get { return _isPinching; }
    }

    private bool _isDragging;
    public bool IsDragging
    {
        get { return _isDragging; }
    }

    private bool _isPressing;
    public bool IsPressing
    {
        get { return _isPressing; }
    }

    /// <summary>
    /// Finger distance recorded when a pinch starts; it is the divisor for every later onPinch
    /// ratio in that pinch.
    /// </summary>
    private float _initialDistanceOfPinch;

    private void Awake()
    {
        // Only the singleton Instance survives; a second copy destroys its GameObject and returns
        // before it can replace the fallthrough target.
        if (this != SingletonMonoBehaviour<FallThroughCatcher>.Instance)
        {
            Destroy(gameObject);
            return;
        }
        UICamera.fallThrough = gameObject;
    }

    /// <summary>
    /// 対象がタッチされたときに実行する
    /// </summary>
    /// <param name="pressed">押されたか</param>
    private void OnPress(bool pressed)
    {
        // Updated before any event fires, so subscribers already see the new IsPressing value.
        _isPressing = pressed;

        onPress(pressed);
        if (pressed)
        {
            onPressStart();
            return;
        }
        // Release path only: onPressEnd fires first, then the pinch is closed if the lift leaves
        // fewer than two touches.
        onPressEnd();

        if (_isPinching && UICamera.touchCount < 2)
        {
            _isPinching = false;
            onPinchEnd();
        }
    }

    /// <summary>
    /// 対象が選択されたときに実行する
    /// </summary>
    /// <param name="selected">選択されたか</param>
    private void OnSelect(bool selected)
    {
        onSelect(selected);
    }

    /// <summary>
    /// 対象がクリックされたときに実行する
    /// </summary>
    private void OnClick()
    {
        onClick();
    }

    /// <summary>
    /// 対象がダブルクリックされたときに実行する
    /// </summary>
    private void OnDoubleClick()
    {
        onDoubleClick();
    }

    /// <summary>
    /// 対象がドラッグ開始されたときに実行する
    /// </summary>
    private void OnDragStart()
    {
        onDragStart();
    }

    /// <summary>
    /// 対象がドラッグ終了されたときに実行する
    /// </summary>
    private void OnDragEnd()
    {
        // Clearing the flag makes the first OnDrag call of the next drag arm tracking again
        // instead of reporting movement.
        _isDragging = false;
        onDragEnd();
    }

    /// <summary>
    /// ドラッグ状態の対象がこれに重なったときに呼ばれる
    /// </summary>
    private void OnDragOver(GameObject draggedObject)
    {
        onDragOver(draggedObject);
    }

    /// <summary>
    /// ドラッグ状態の対象がこれから出たときに呼ばれる
    /// </summary>
    private void OnDragOut(GameObject draggedObject)
    {
        onDragOut(draggedObject);
    }

    /// <summary>
    /// ドラッグしたとき、その移動距離を渡して実行する
    /// </summary>
    /// <param name="delta">ドラッグ距離</param>
    private void OnDrag(Vector2 delta)
    {
        // ドラッグ開始は条件外
        if (!_isDragging)
        {
            // The first delta of each drag only sets the flag and is not passed to onDrag.
            _isDragging = true;
            return;
        }

        // ２本指で触っているときはピンチ処理と判断
        if (UICamera.touchCount >= 2)
        {
            // OnPinch reads touches 0 and 1, which the touch count checked here guarantees exist.
            OnPinch();
            return;
        }
        onDrag(delta);
    }

    private void OnPinch()
    {
        var t1 = UICamera.GetTouch(0);
        var t2 = UICamera.GetTouch(1);

        // ピンチ開始判定、２点間の距離を計測しておく
        if (!_isPinching)
        {
            _isPinching = true;
            // Measured from the same touches as nowDistance below, so the first onPinch of a pinch
            // reports a ratio of 1 when the fingers are apart.
            _initialDistanceOfPinch = Vector2.Distance(t1.pos, t2.pos);
            onPinchStart();
        }

        // ピンチ中、現在とスタート時の距離の比率を計算する
        var nowDistance = Vector2.Distance(t1.pos, t2.pos);
        // Example: fingers 200 pixels apart at the start and 300 now give a rate of 1.5; 100 apart
        // gives 0.5.
        var pinchRate = nowDistance / _initialDistanceOfPinch;
        onPinch(pinchRate);
    }

    /// <summary>
    /// マウスオーバーされたときに呼ばれる
    /// </summary>
    /// <param name="isOver">Is over</param>
    private void OnHover(bool isOver)
    {
        onHover(isOver);
    }

    /// <summary>
    /// マウスホイールが回転したときに呼ばれる
    /// </summary>
    /// <param name="delta">Delta.</param>
    private void OnScroll(float delta)
    {
        onScroll(delta);
    }

    /// <summary>
    /// for keyboard events, with the KeyCode value immediately passed as 'key'
    /// </summary>
    /// <param name="key">Key.</param>
    private void OnKey(KeyCode key)
    {
        onKey(key);
    }

    /// <summary>
    /// 対象がドロップされたときに実行する
    /// </summary>
    /// <param name="go">Go.</param>
    private void OnDrop(GameObject go)
    {
        onDrop(go);
    }

    /// <summary>
    /// for the input.
    /// </summary>
    /// <param name="text">Text.</param>
    private void OnInput(string text)
    {
        onInput(text);
    }

    /// <summary>
    /// when the user hits the return key
    /// </summary>
    private void OnSubmit()
    {
        onSubmit();
    }

    /// <summary>
    /// ツールチップを表示、非表示するときに実行する
    /// </summary>
    /// <param name="show">If set to <c>true</c> show.</param>
    private void OnTooltip(bool show)
    {
        onTooltip(show);
    }
}
