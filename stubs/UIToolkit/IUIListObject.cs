// Part of the stand-in for the sprite/UI toolkit: an item a scroll list holds.
public interface IUIListObject : IUIObject
{
	int Index { get; set; }
}
