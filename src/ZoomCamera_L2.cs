/// <summary>The level's camera zoom; it works as ZoomCamera.</summary>
public class ZoomCamera_L2 : ZoomCamera { }
