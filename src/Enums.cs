namespace CalroDor
{
    /// <summary>
    /// The kind of item a script line drives or tests; nul marks a type word that was not
    /// recognised.
    /// </summary>
    public enum buttontype
    {
        nul,
        track,
        aux,
        pwm,
        sense,
        program,
        trackstate,
        trackstatefwd,
        trackstaterev,
        auxstate,
        analogread,
        callback,
        callbackif,
        callbackifnot,
        callbackcount,
        callbackifcount,
        callbackifnotcount,
        callbackgap,
        callbackifgap,
        callbackifnotgap,
        callbackexp,
        callbackifexp,
        callbackifnotexp
    }

    /// <summary>
    /// The mode word of a script line; nul marks a numeric or unrecognised mode.
    /// </summary>
    public enum buttonmode
    {
        nul,
        forward_on,
        reverse,
        stop_off,
        increment,
        _if,
        _ifnot,
        _else,
        _end,
        ignore,
        restore,
        execute,
        repeat,
        once,
        twice,
        thrice,
        fourtimes,
        fivetimes,
        sixtimes,
        seventimes,
        eighttimes,
        ninetimes,
        tentimes
    }
}
