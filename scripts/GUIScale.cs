[System.Serializable]
public class GUIScale : UnityEngine.MonoBehaviour {
public double targetWidth = 480;
public double targetBoundsW;
public double targetBoundsH;
private double bound;
public void Start() {
if((UnityEngine.Object)(UnityEngine.GUITexture)((UnityEngine.Component)this).GetComponent((System.Type)(typeof(UnityEngine.GUITexture)))!=(UnityEngine.Object)null){
// The design-size bounds are read from the inset before any resizing, so the scale is always
// applied to the original size rather than to an already scaled one.
targetBoundsW = ((UnityEngine.GUITexture)((UnityEngine.Component)this).GetComponent((System.Type)(typeof(UnityEngine.GUITexture)))).pixelInset.width;
targetBoundsH = ((UnityEngine.GUITexture)((UnityEngine.Component)this).GetComponent((System.Type)(typeof(UnityEngine.GUITexture)))).pixelInset.height;
}
if((UnityEngine.Object)(UnityEngine.GUITexture)((UnityEngine.Component)this).GetComponent((System.Type)(typeof(UnityEngine.GUITexture)))!=(UnityEngine.Object)null){
{
// For example, on a 960-wide screen with targetWidth 480 and a 100 by 50 inset, the inset becomes
// 200 by 100 and the offsets -100 and -50.
double scaledWidth = (UnityEngine.Screen.width/targetWidth*targetBoundsW);
UnityEngine.Rect inset = ((UnityEngine.GUITexture)GetComponent(typeof(UnityEngine.GUITexture))).pixelInset;
// Rect is a struct, so the edited copy has to be assigned back to pixelInset to take effect.
inset.width = (float)scaledWidth;
((UnityEngine.GUITexture)GetComponent(typeof(UnityEngine.GUITexture))).pixelInset = inset;
bound = scaledWidth;
}
{
double scaledHeight = (UnityEngine.Screen.width/targetWidth*targetBoundsH);
UnityEngine.Rect inset = ((UnityEngine.GUITexture)GetComponent(typeof(UnityEngine.GUITexture))).pixelInset;
inset.height = (float)scaledHeight;
((UnityEngine.GUITexture)GetComponent(typeof(UnityEngine.GUITexture))).pixelInset = inset;
}
{
double offsetX = (bound/-2);
UnityEngine.Rect inset = ((UnityEngine.GUITexture)GetComponent(typeof(UnityEngine.GUITexture))).pixelInset;
inset.x = (float)offsetX;
((UnityEngine.GUITexture)GetComponent(typeof(UnityEngine.GUITexture))).pixelInset = inset;
}
{
double offsetY = (UnityEngine.Screen.width/targetWidth*targetBoundsH/-2);
UnityEngine.Rect inset = ((UnityEngine.GUITexture)GetComponent(typeof(UnityEngine.GUITexture))).pixelInset;
inset.y = (float)offsetY;
((UnityEngine.GUITexture)GetComponent(typeof(UnityEngine.GUITexture))).pixelInset = inset;
}
}else if((UnityEngine.Object)(UnityEngine.GUIText)((UnityEngine.Component)this).GetComponent((System.Type)(typeof(UnityEngine.GUIText)))!=(UnityEngine.Object)null){
// The font size is truncated to an int.
bound = ((UnityEngine.GUIText)((UnityEngine.Component)this).GetComponent((System.Type)(typeof(UnityEngine.GUIText)))).fontSize = (int)((UnityEngine.Screen.width/targetWidth*targetBoundsW));
}
}
public void Main() {
}
}
