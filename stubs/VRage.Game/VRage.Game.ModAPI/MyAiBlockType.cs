// Engine stand-in: the kinds of AI block a grid may hold (the game's files name each kind in several ways).
namespace VRage.Game.ModAPI
{
    public enum MyAiBlockType
    {
        Movement, Basic, Offensive, Defensive, Recorder,
        MOVEMENT = Movement, MOVEMENT_CONTROL = Movement, FLIGHT_BLOCK = Movement, FlightBlock = Movement, MovementBlock = Movement, Autopilot = Movement,
        Combat = Movement, CONTACT = Movement,
        BASIC = Basic,
        TARGET = Offensive, Default = Offensive, Approach = Offensive, AgileScatter = Offensive, WEAPONS = Offensive,
        DEFENSIVE = Defensive, Attack = Defensive,
    }
}
