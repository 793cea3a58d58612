/*
 * Fills a shared static list with one of three sets of 33 card drawables, picked by a device size
 * code, so other code can fetch a card picture by its position in that list. LoadCardImages must
 * run with a Context that can reach the app's resources before Images is read; until then Images
 * is null. Each call builds a new list and replaces the previous one rather than adding to it.
 */
using System.Collections.Generic;
using Android.Content;
using Android.Graphics.Drawables;

namespace SheepsheadTHEGame
{
    /// <summary>
    /// Holds no instance state; everything lives in the static Images property, so every caller in
    /// the process sees the same loaded set.
    /// </summary>
    class CardImages
    {
        /// <summary>
        /// Position in this list is the card's lookup key: index 0 holds the first resource of the
        /// chosen set. For example, on a medium tablet index 9 holds c110, and on a phone index 9
        /// holds c10. The setter is public, so any code can swap the whole list.
        /// </summary>
        public static List<Drawable> Images { get; set; }

        /// <summary>
        /// pDeviceSize is a plain int that is compared with DeviceSize members cast to int. A value
        /// that matches none of the three leaves Images as an empty list, not null, so any later
        /// index into it throws ArgumentOutOfRangeException.
        /// </summary>
        public static void LoadCardImages(int pDeviceSize, Context pContext)
        {
            // Allocating before the checks means a repeat call never appends a second set to the
            // first. Code that kept a reference to the old list still sees the old images.
            Images = new List<Drawable>();
            // These are three separate if blocks, not else-if, so each size check runs on its own.
            // The list holds one set only because the passed value equals just one of the compared
            // members.
            if (pDeviceSize == (int)GameLogic.SHEnums.DeviceSize.MediumTablet)
            {
                // The order of these Add calls defines the index mapping. Inserting, removing or
                // reordering one line shifts every card after it to a different index. Each
                // drawable is loaded through the Context's Resources at call time, so all 33 loads
                // happen inside this one call.
                Images.Add(pContext.Resources.GetDrawable(Resource.Drawable.c101));
                Images.Add(pContext.Resources.GetDrawable(Resource.Drawable.c102));
                Images.Add(pContext.Resources.GetDrawable(Resource.Drawable.c103));
                Images.Add(pContext.Resources.GetDrawable(Resource.Drawable.c104));
                Images.Add(pContext.Resources.GetDrawable(Resource.Drawable.c105));
                Images.Add(pContext.Resources.GetDrawable(Resource.Drawable.c106));
                Images.Add(pContext.Resources.GetDrawable(Resource.Drawable.c107));
                Images.Add(pContext.Resources.GetDrawable(Resource.Drawable.c108));
                Images.Add(pContext.Resources.GetDrawable(Resource.Drawable.c109));

                // The blank lines only group the entries by tens; numbering and indices keep
                // running, with c110 through c119 going to indices 9 through 18.
                Images.Add(pContext.Resources.GetDrawable(Resource.Drawable.c110));
                Images.Add(pContext.Resources.GetDrawable(Resource.Drawable.c111));
                Images.Add(pContext.Resources.GetDrawable(Resource.Drawable.c112));
                Images.Add(pContext.Resources.GetDrawable(Resource.Drawable.c113));
                Images.Add(pContext.Resources.GetDrawable(Resource.Drawable.c114));
                Images.Add(pContext.Resources.GetDrawable(Resource.Drawable.c115));
                Images.Add(pContext.Resources.GetDrawable(Resource.Drawable.c116));
                Images.Add(pContext.Resources.GetDrawable(Resource.Drawable.c117));
                Images.Add(pContext.Resources.GetDrawable(Resource.Drawable.c118));
                Images.Add(pContext.Resources.GetDrawable(Resource.Drawable.c119));

                Images.Add(pContext.Resources.GetDrawable(Resource.Drawable.c120));
                Images.Add(pContext.Resources.GetDrawable(Resource.Drawable.c121));
                Images.Add(pContext.Resources.GetDrawable(Resource.Drawable.c122));
                Images.Add(pContext.Resources.GetDrawable(Resource.Drawable.c123));
                Images.Add(pContext.Resources.GetDrawable(Resource.Drawable.c124));
                Images.Add(pContext.Resources.GetDrawable(Resource.Drawable.c125));
                Images.Add(pContext.Resources.GetDrawable(Resource.Drawable.c126));
                Images.Add(pContext.Resources.GetDrawable(Resource.Drawable.c127));
                Images.Add(pContext.Resources.GetDrawable(Resource.Drawable.c128));
                Images.Add(pContext.Resources.GetDrawable(Resource.Drawable.c129));

                // These final four, c130 through c133, take indices 29 through 32, which brings
                // the set to 33 entries.
                Images.Add(pContext.Resources.GetDrawable(Resource.Drawable.c130));
                Images.Add(pContext.Resources.GetDrawable(Resource.Drawable.c131));
                Images.Add(pContext.Resources.GetDrawable(Resource.Drawable.c132));
                Images.Add(pContext.Resources.GetDrawable(Resource.Drawable.c133));
            }
            if (pDeviceSize == (int)GameLogic.SHEnums.DeviceSize.SmallTablet)
            {
                // Uses the same index layout as the medium tablet set: c201 lands at index 0 and
                // c233 at index 32, so code that indexes Images works the same whichever size was
                // chosen.
                Images.Add(pContext.Resources.GetDrawable(Resource.Drawable.c201));
                Images.Add(pContext.Resources.GetDrawable(Resource.Drawable.c202));
                Images.Add(pContext.Resources.GetDrawable(Resource.Drawable.c203));
                Images.Add(pContext.Resources.GetDrawable(Resource.Drawable.c204));
                Images.Add(pContext.Resources.GetDrawable(Resource.Drawable.c205));
                Images.Add(pContext.Resources.GetDrawable(Resource.Drawable.c206));
                Images.Add(pContext.Resources.GetDrawable(Resource.Drawable.c207));
                Images.Add(pContext.Resources.GetDrawable(Resource.Drawable.c208));
                Images.Add(pContext.Resources.GetDrawable(Resource.Drawable.c209));

                Images.Add(pContext.Resources.GetDrawable(Resource.Drawable.c210));
                Images.Add(pContext.Resources.GetDrawable(Resource.Drawable.c211));
                Images.Add(pContext.Resources.GetDrawable(Resource.Drawable.c212));
                Images.Add(pContext.Resources.GetDrawable(Resource.Drawable.c213));
                Images.Add(pContext.Resources.GetDrawable(Resource.Drawable.c214));
                Images.Add(pContext.Resources.GetDrawable(Resource.Drawable.c215));
                Images.Add(pContext.Resources.GetDrawable(Resource.Drawable.c216));
                Images.Add(pContext.Resources.GetDrawable(Resource.Drawable.c217));
                Images.Add(pContext.Resources.GetDrawable(Resource.Drawable.c218));
                Images.Add(pContext.Resources.GetDrawable(Resource.Drawable.c219));

                Images.Add(pContext.Resources.GetDrawable(Resource.Drawable.c220));
                Images.Add(pContext.Resources.GetDrawable(Resource.Drawable.c221));
                Images.Add(pContext.Resources.GetDrawable(Resource.Drawable.c222));
                Images.Add(pContext.Resources.GetDrawable(Resource.Drawable.c223));
                Images.Add(pContext.Resources.GetDrawable(Resource.Drawable.c224));
                Images.Add(pContext.Resources.GetDrawable(Resource.Drawable.c225));
                Images.Add(pContext.Resources.GetDrawable(Resource.Drawable.c226));
                Images.Add(pContext.Resources.GetDrawable(Resource.Drawable.c227));
                Images.Add(pContext.Resources.GetDrawable(Resource.Drawable.c228));
                Images.Add(pContext.Resources.GetDrawable(Resource.Drawable.c229));

                Images.Add(pContext.Resources.GetDrawable(Resource.Drawable.c230));
                Images.Add(pContext.Resources.GetDrawable(Resource.Drawable.c231));
                Images.Add(pContext.Resources.GetDrawable(Resource.Drawable.c232));
                Images.Add(pContext.Resources.GetDrawable(Resource.Drawable.c233));
            }
            // The phone set has no size prefix: c1 through c33 fill indices 0 through 32, so
            // Images[n] holds resource c(n+1), for example Images[9] is c10.
            if (pDeviceSize == (int)GameLogic.SHEnums.DeviceSize.Phone)
            {
                Images.Add(pContext.Resources.GetDrawable(Resource.Drawable.c1));
                Images.Add(pContext.Resources.GetDrawable(Resource.Drawable.c2));
                Images.Add(pContext.Resources.GetDrawable(Resource.Drawable.c3));
                Images.Add(pContext.Resources.GetDrawable(Resource.Drawable.c4));
                Images.Add(pContext.Resources.GetDrawable(Resource.Drawable.c5));
                Images.Add(pContext.Resources.GetDrawable(Resource.Drawable.c6));
                Images.Add(pContext.Resources.GetDrawable(Resource.Drawable.c7));
                Images.Add(pContext.Resources.GetDrawable(Resource.Drawable.c8));
                Images.Add(pContext.Resources.GetDrawable(Resource.Drawable.c9));

                Images.Add(pContext.Resources.GetDrawable(Resource.Drawable.c10));
                Images.Add(pContext.Resources.GetDrawable(Resource.Drawable.c11));
                Images.Add(pContext.Resources.GetDrawable(Resource.Drawable.c12));
                Images.Add(pContext.Resources.GetDrawable(Resource.Drawable.c13));
                Images.Add(pContext.Resources.GetDrawable(Resource.Drawable.c14));
                Images.Add(pContext.Resources.GetDrawable(Resource.Drawable.c15));
                Images.Add(pContext.Resources.GetDrawable(Resource.Drawable.c16));
                Images.Add(pContext.Resources.GetDrawable(Resource.Drawable.c17));
                Images.Add(pContext.Resources.GetDrawable(Resource.Drawable.c18));
                Images.Add(pContext.Resources.GetDrawable(Resource.Drawable.c19));

                Images.Add(pContext.Resources.GetDrawable(Resource.Drawable.c20));
                Images.Add(pContext.Resources.GetDrawable(Resource.Drawable.c21));
                Images.Add(pContext.Resources.GetDrawable(Resource.Drawable.c22));
                Images.Add(pContext.Resources.GetDrawable(Resource.Drawable.c23));
                Images.Add(pContext.Resources.GetDrawable(Resource.Drawable.c24));
                Images.Add(pContext.Resources.GetDrawable(Resource.Drawable.c25));
                Images.Add(pContext.Resources.GetDrawable(Resource.Drawable.c26));
                Images.Add(pContext.Resources.GetDrawable(Resource.Drawable.c27));
                Images.Add(pContext.Resources.GetDrawable(Resource.Drawable.c28));
                Images.Add(pContext.Resources.GetDrawable(Resource.Drawable.c29));

                Images.Add(pContext.Resources.GetDrawable(Resource.Drawable.c30));
                Images.Add(pContext.Resources.GetDrawable(Resource.Drawable.c31));
                Images.Add(pContext.Resources.GetDrawable(Resource.Drawable.c32));
                // This is the last entry, at index 32; after any of the three branches runs,
                // Images.Count is 33.
                Images.Add(pContext.Resources.GetDrawable(Resource.Drawable.c33));
            }
        }
    }
}
