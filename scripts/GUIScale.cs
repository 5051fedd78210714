/// <summary>
/// Rescales a GUITexture or GUIText once at Start, in proportion to the screen width over
/// targetWidth. For a texture, its current pixel inset size becomes the reference bounds. Both
/// dimensions scale by that one ratio, and the inset is shifted by half its size so it stays
/// centred. For text, the ratio times targetBoundsW becomes the font size.
/// </summary>
[System.Serializable]
public class GUIScale : UnityEngine.MonoBehaviour {
public double targetWidth = 480;
public double targetBoundsW;
public double targetBoundsH;
private double bound;
public void Start() {
if(GetComponent(typeof(UnityEngine.GUITexture))!=null){
// Inspector values for the bounds are replaced by the texture's current inset size.
targetBoundsW = ((UnityEngine.GUITexture)GetComponent(typeof(UnityEngine.GUITexture))).pixelInset.width;
targetBoundsH = ((UnityEngine.GUITexture)GetComponent(typeof(UnityEngine.GUITexture))).pixelInset.height;
}
if(GetComponent(typeof(UnityEngine.GUITexture))!=null){
{
// For example, on a 960-wide screen with targetWidth 480 and a 100 by 50 inset, the inset becomes
// 200 by 100 and the offsets -100 and -50.
double scaledWidth = (UnityEngine.Screen.width/targetWidth*targetBoundsW);
UnityEngine.Rect inset = ((UnityEngine.GUITexture)GetComponent(typeof(UnityEngine.GUITexture))).pixelInset;
inset.width = (float)scaledWidth;
((UnityEngine.GUITexture)GetComponent(typeof(UnityEngine.GUITexture))).pixelInset = inset;
// bound carries the scaled width to the x offset step below.
bound = scaledWidth;
}
{
UnityEngine.Rect inset = ((UnityEngine.GUITexture)GetComponent(typeof(UnityEngine.GUITexture))).pixelInset;
// Height also scales by the screen-width ratio, so the inset keeps its original aspect ratio.
inset.height = (float)(UnityEngine.Screen.width/targetWidth*targetBoundsH);
((UnityEngine.GUITexture)GetComponent(typeof(UnityEngine.GUITexture))).pixelInset = inset;
}
{
UnityEngine.Rect inset = ((UnityEngine.GUITexture)GetComponent(typeof(UnityEngine.GUITexture))).pixelInset;
inset.x = (float)(bound/-2);
((UnityEngine.GUITexture)GetComponent(typeof(UnityEngine.GUITexture))).pixelInset = inset;
}
{
UnityEngine.Rect inset = ((UnityEngine.GUITexture)GetComponent(typeof(UnityEngine.GUITexture))).pixelInset;
inset.y = (float)(UnityEngine.Screen.width/targetWidth*targetBoundsH/-2);
((UnityEngine.GUITexture)GetComponent(typeof(UnityEngine.GUITexture))).pixelInset = inset;
}
}else if(GetComponent(typeof(UnityEngine.GUIText))!=null){
// Here targetBoundsW comes from the inspector and acts as the base font size; the int cast
// truncates, so a ratio of 1.5 and 15 gives 22.
bound = ((UnityEngine.GUIText)GetComponent(typeof(UnityEngine.GUIText))).fontSize = (int)(UnityEngine.Screen.width/targetWidth*targetBoundsW);
}
}
public void Main() {
}
}
