/// <summary>
/// Interop layout of a 10-byte inline array, a 20-byte inline array and then an int; a default
/// instance leaves both arrays null until Init allocates them at those sizes.
/// </summary>
public struct CHGDESIPANDPORT
{
    [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 10)]
    public byte[] szpwd;
    [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 20)]
    public byte[] szdesip;
    public int  desport;
    public void Init()
    {
        szpwd = new byte[10];
        szdesip = new byte[20];
    }
}
