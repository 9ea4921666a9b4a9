using Android.Content;

namespace Survey.Adpters
{
    /// <summary>The members' grid; its cells are those of CustomGridViewAdapter.</summary>
    public class CustomGridViewAdapter2 : CustomGridViewAdapter
    {
        public CustomGridViewAdapter2(Context context, string[] gridViewString, int[] gridViewImageId)
            : base(context, gridViewString, gridViewImageId)
        {
        }
    }
}
