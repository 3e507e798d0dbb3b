namespace NativeLibrary
{
    public partial class NetOuItem
    {
        /// <summary>
        /// Canonical name first, then distinguished name (the reverse of TextInfo, as Build passes them).
        /// </summary>
        public NetOuItem(string canonicalName, string distinguishName)
        {
            CanonicalName = canonicalName;
            DistinguishName = distinguishName;
        }
    }
}
