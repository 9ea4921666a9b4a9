/*
 * Feeds a grid with one cell per label: each cell shows gridViewString[position] and the image
 * gridViewImageId[position]. Count comes from the labels alone.
 */
using Android.Content;
using Android.Views;
using Android.Widget;

namespace Survey.Adpters
{
    /// <summary>MainActivity's grid: one cell a label, with the image of the same index.</summary>
    public class CustomGridViewAdapter : BaseAdapter
    {
        readonly Context context;
        readonly string[] gridViewString;
        /// <summary>
        /// Must hold at least as many ids as gridViewString has labels, because GetView indexes
        /// both arrays by the same position.
        /// </summary>
        readonly int[] gridViewImageId;

        public CustomGridViewAdapter(Context context, string[] gridViewString, int[] gridViewImageId)
        {
            this.context = context;
            this.gridViewString = gridViewString;
            this.gridViewImageId = gridViewImageId;
        }

        public override int Count
        {
            get { return gridViewString.Length; }
        }

        public override long GetItemId(int position)
        {
            return position;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            // A recycled convertView keeps its old content, but both the text and the image are
            // set again below, so no earlier cell's content remains.
            View view = convertView ?? LayoutInflater.From(context).Inflate(Resource.Layout.gridview_layout, null);
            view.FindViewById<TextView>(Resource.Id.android_gridview_text).Text = gridViewString[position];
            view.FindViewById<ImageView>(Resource.Id.android_gridview_image).SetImageResource(gridViewImageId[position]);
            return view;
        }
    }
}
