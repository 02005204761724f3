/// <summary>The level's touch stick; it works as Joystick1.</summary>
public class Joystick_L2 : Joystick1 { }
