// ISave and AdMobView live in the shared code's namespace DordaVel; SaveAndroid (global
// namespace) and the ExportRenderer attribute in AdMobViewRenderer.cs name them without it.
global using DordaVel;
