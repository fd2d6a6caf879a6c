namespace Web
{
    public partial class _Default
    {
        protected global::dalnovo.dialog Dpage1;
        protected global::dalnovo.dialog dpage2;
        protected global::dalnovo.dialog dmessage1;
    }
}
