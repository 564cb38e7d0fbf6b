/*
 * Shares one configuration object that the main form creates.
 */
namespace zaldaTro
{
  public static class TGlobal
  {
    public static TKonfig  Konfig;
  }
}
