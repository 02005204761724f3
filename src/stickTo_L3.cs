/// <summary>The level's bow-string follower; it works as stickTo.</summary>
public class stickTo_L3 : stickTo { }
