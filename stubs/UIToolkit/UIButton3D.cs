// Part of the stand-in for the sprite/UI toolkit: a button made of a 3D object.
public class UIButton3D : UIButton
{
}
