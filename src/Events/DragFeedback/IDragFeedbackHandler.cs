/*
 * Contract receiving Windows Forms drag-source feedback and continue-drag queries.
 */
using System.Windows.Forms;

namespace Events.DragFeedback {
	internal interface IDragFeedbackHandler {
		void OnGiveFeedback(GiveFeedbackEventArgs e);

		void OnQueryContinueDrag(QueryContinueDragEventArgs e);
	}
}
