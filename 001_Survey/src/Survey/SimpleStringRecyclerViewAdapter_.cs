/*
 * Shows a list of survey entries in a RecyclerView, with one inflated row per entry showing its
 * product name and an open button. The constructor stores the entries and resolves the theme's
 * selectable item background, which OnCreateViewHolder applies to each new row. OnBindViewHolder
 * fills a row for a position and rewires its button so that a tap starts the user_show_survey
 * activity with that entry's fields as intent extras.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Support.V7.Widget;
using Android.Util;
using Android.Views;
using Android.Widget;
using Survey.Adapters;

namespace Survey {
    class SimpleStringRecyclerViewAdapter_ : RecyclerView.Adapter {
        public Context context { get; private set; }
        int background;
        List<Adapters.surveys> values;
        TypedValue typedValue = new TypedValue();
        Activity parent;

        /// <summary>
        /// Returns the S_OR_AID of the entry at position; an index outside 0 to Count-1 throws from
        /// the list indexer.
        /// </summary>
        public int GetValueAt(int position) {
            return values[position].S_OR_AID;
        }

        public SimpleStringRecyclerViewAdapter_(Activity context, List<Adapters.surveys> items) {
            try {

                parent = context;
                // Resolving with resolveRefs true leaves the attribute's resource id in
                // typedValue, which the next line reads as the row background.
                context.Theme.ResolveAttribute(Resource.Attribute.selectableItemBackground, typedValue, true);
                background = typedValue.ResourceId;
                values = items;
            } catch (Exception ex) {
                Log.Debug("ex", ex.ToString());
            }
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType) {
            var view = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.simple_list_item_1new, parent, false);
            view.SetBackgroundResource(background);
            return new ViewHolder(view);
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position) {
            var item = holder as ViewHolder;
            var context = item.View.Context;

            item.BoundString = values[position].StudyType;
            item.product_name.Text = values[position].ProductName;

            // Rows are recycled, so the handler from an earlier bind is detached first; without
            // this, one tap would fire once per past bind, and three binds would start three
            // activities.
            if (item.ClickHandler != null) {
                item.open.Click -= item.ClickHandler;
            }
            // The handler reads values at this bind's position when tapped, not at bind time, and
            // passes all four fields under fixed keys.
            item.ClickHandler = (object sender, System.EventArgs e) => {
                Intent intent = new Intent(context, typeof(user_show_survey));
                intent.PutExtra("product_name", values[position].ProductName);
                intent.PutExtra("StudyType", values[position].StudyType);
                intent.PutExtra("S_A_UniqueID", values[position].S_A_UniqueID);
                intent.PutExtra("S_OR_AID", values[position].S_OR_AID);
                context.StartActivity(intent);

            };

            item.open.Click += item.ClickHandler;


        }



        /// <summary>
        /// One row per entry in the list handed to the constructor.
        /// </summary>
        public override int ItemCount {
            get { return values.Count; }
        }

        public class ViewHolder : RecyclerView.ViewHolder {

            public string BoundString {
                get; set;
            }
            public string bound_id {
                get; set;
            }

            public View View {
                get; set;
            }
            public TextView product_name {
                get; set;
            }



            public Button open {
                get; set;
            }

            public EventHandler ClickHandler {
                get; set;
            }

            public ViewHolder(View view) : base(view) {
                View = view;
                product_name = view.FindViewById<TextView>(Resource.Id.TitleName);
                open = view.FindViewById<Button>(Resource.Id.submit);
            }


            public override string ToString() {
                return base.ToString() + " '" + product_name.Text;
            }

        }
    }
}
