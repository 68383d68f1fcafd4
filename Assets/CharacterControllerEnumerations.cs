/// <summary>
/// Integer-backed, serializable enumerations for a character controller: movement states, a
/// constraint axis, touch-control phases, and how ground movement carries over into a jump.
/// </summary>
[System.Serializable]
public enum CharacterState : int {
    Idle = 0,
    Walking = 1,
    Trotting = 2,
    Running = 3,
    Jumping = 4,
}

[System.Serializable]
public enum ConstraintAxis : int {
    X = 0,
    Y = 1,
    Z = 2,
}

[System.Serializable]
public enum ControlState : int {
    WaitingForFirstTouch = 0,
    WaitingForSecondTouch = 1,
    MovingCharacter = 2,
    WaitingForMovement = 3,
    ZoomingCamera = 4,
    RotatingCamera = 5,
    WaitingForNoFingers = 6,
}

[System.Serializable]
public enum MovementTransferOnJump : int {
    None = 0,
    InitTransfer = 1,
    PermaTransfer = 2,
    PermaLocked = 3,
}
