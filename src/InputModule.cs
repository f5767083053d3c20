/*
 * Reads mouse releases once per frame into a fresh InputAnswer. It flags a double click when a
 * second release comes within 0.3 seconds of the first. ReadInput must run before GetInputAnswer
 * in a frame, since it replaces the answer, and its flags last only that frame.
 */
using UnityEngine;
public class InputModule : BaseNonMonoBehaviourObject {
    private InputAnswer _inputAnswer;
    private InputState _inputState;
    private float _timerStartTime;
    private float _doubleClickCheckDuration = 0.3f;
    public void ReadInput() {
        _inputAnswer = new InputAnswer();
        // The window is expired before the button is read, so a late second release starts a new
        // check instead of counting as a double click.
        UpdateDoubleClickTime();
        if (Input.GetMouseButtonUp(0)) {
            _inputAnswer.isClicked = true;
            _inputAnswer.ClickPosition = GetClickPosition();
            Debug.Log("Clicked Ad position : " + _inputAnswer.ClickPosition);
            if (_inputState == InputState.checkingDoubleclick)
            {
                _inputAnswer.isDoubleClicked = true;
                ResetDoubleClickCheck();
            }
            else
            {
                StartTimer();
                _inputState = InputState.checkingDoubleclick;
            }
        }
               
    }
    public InputAnswer GetInputAnswer()
    {
        return _inputAnswer;
    }
    public Vector2 GetClickPosition() {
        RaycastHit hit;
        // 3D raycast of up to 100 units. The hit point's z is dropped, and a miss returns zero.
        bool itHit = Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, 100.0f);
        if (itHit)
        {
            return hit.point;
        }   
        Debug.Log(" clickPosition not defined");
        return Vector2.zero;
    }
    void UpdateDoubleClickTime()
    {
        if (_inputState == InputState.checkingDoubleclick )
        {
            if (Time.time > _timerStartTime + _doubleClickCheckDuration)
            {
                _inputState = InputState.idle;
            }
        }
    }
    void StartTimer()
    {
        _timerStartTime = Time.time;
    }
    void ResetDoubleClickCheck()
    {
        _inputState = InputState.idle;
    }
 }
