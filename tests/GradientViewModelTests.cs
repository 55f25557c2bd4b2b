/*
 * Checks two parts of the client's gradient model on their own, with no service involved. The
 * first test checks that ObservableCollectionEx forwards a row's property changes only while that
 * row is in the collection. The second checks that GradientParametersViewModel judges composition
 * validity and the isocratic state from its rows.
 */
using System.Collections.Generic;
using Talrelor.ColumnCalculator.UI;
using Xunit;

namespace ColumnCalculator.Tests
{
    public class GradientViewModelTests
    {
        [Fact]
        public void RowsReportChangesOnlyWhileInTheCollection()
        {
            ObservableCollectionEx<GradientEntryViewModel> rows = new ObservableCollectionEx<GradientEntryViewModel>();
            List<string> reported = new List<string>();
            // Each report is the row's Curve followed by the property name, so the list shows
            // which row raised which change.
            rows.ChildElementPropertyChanged += e => reported.Add(((GradientEntryViewModel)e.ChildElement).Curve + e.PropertyName);
            GradientEntryViewModel added = new GradientEntryViewModel { Curve = 1 };
            GradientEntryViewModel inserted = new GradientEntryViewModel { Curve = 2 };
            GradientEntryViewModel replaced = new GradientEntryViewModel { Curve = 3 };
            GradientEntryViewModel replacement = new GradientEntryViewModel { Curve = 4 };
            rows.Add(added);
            rows.Add(replaced);
            rows.Insert(0, inserted);
            // After the insert, the Curve 3 row sits at index 2, and this assignment replaces it
            // with the Curve 4 row.
            rows[2] = replacement;
            // Registering again after the adds must not double any subscription: each remaining
            // row reports exactly once.
            rows.RegisterPropertyChangedOnAllItems();

            added.Time = 1;
            inserted.Time = 1;
            replaced.Time = 1;
            replacement.Time = 1;
            // The replaced Curve 3 row no longer reports its change.
            Assert.Equal(new[] { "1Time", "2Time", "4Time" }, reported);

            // After Remove and Clear, no row reports any more, so the count stays at 3.
            rows.Remove(added);
            added.Time = 2;
            rows.Clear();
            inserted.Time = 2;
            replacement.Time = 2;
            Assert.Equal(3, reported.Count);
        }

        [Fact]
        public void CompositionIsValidWhenEachRowAddsUpTo100WithinRange()
        {
            GradientParametersViewModel gradient = new GradientParametersViewModel();
            // A gradient with no rows is not valid.
            Assert.False(gradient.IsCompositionValid);

            // Both rows add up to 60 + 20 + 15 + 5 = 100, so the gradient is valid, and because
            // the two rows are equal it is isocratic.
            gradient.Entries.Add(new GradientEntryViewModel { CompositionA = 60, CompositionB = 20, CompositionC = 15, CompositionD = 5 });
            gradient.Entries.Add(new GradientEntryViewModel { CompositionA = 60, CompositionB = 20, CompositionC = 15, CompositionD = 5 });
            Assert.True(gradient.IsCompositionValid);
            Assert.True(gradient.IsIsocratic);

            // Raising D to 10 brings row 1 to 105; lowering A to 55 brings it back to 100, and the
            // rows now differ.
            gradient.Entries[1].CompositionD = 10;
            Assert.False(gradient.IsCompositionValid);
            gradient.Entries[1].CompositionA = 55;
            Assert.True(gradient.IsCompositionValid);
            Assert.False(gradient.IsIsocratic);

            // Row 1 now holds A 120 and B -55 alongside C 15 and D 10, which must not pass.
            gradient.Entries[1].CompositionA = 120;
            gradient.Entries[1].CompositionB = -55;
            Assert.False(gradient.IsCompositionValid);
        }
    }
}
