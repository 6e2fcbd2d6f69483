// The email tool through v13 (Project.EmailTool) and v12 (the host's emailTool): recipient lists
// from records, mailings kept in the project, results computed from the lists.
using Xunit;

namespace dravoBex.SDK.WindowsClient.Tests;

public class EmailToolTests : ClientTest
{
    /// <summary>
    /// rows walks a record cursor from MoveFirst for as long as MoveNext succeeds and joins one
    /// field of each current item with commas.
    /// </summary>
    private const string Setup = """
        function rows(c, field) { var a = []; for (var ok = c.MoveFirst(); ok; ok = c.MoveNext()) a.push(c.CurrentItem.GetContentsValueByName(field)); return a.join(","); }
        var p = cRM.CurrentProject, tool = p.EmailTool;
        var adressen = p.OpenNewViewByName("Adressen", "").CurrentRecordSet;
        """;

    [Fact]
    public void Mails_the_records_of_a_recipient_list_and_computes_the_results()
    {
        // The header line Vorname;Ort is written as the recipient list's structure file.
        var structure = Path.Combine(WorkDir, "struktur.csv");
        File.WriteAllText(structure, "Vorname;Ort\n");
        var result = Js(Setup + $$"""
            adressen.MoveLast(); var hans = adressen.CurrentRecord; hans.SetContentsByName("EMail", "hans(at)huber"); hans.Save();
            var list = tool.CreateRecipientList("Kunden", "Alle Kunden", "{{structure}}");
            list.SetProperty("Folder", "Vertrieb");
            var queued = list.AddRecordSet(adressen), pending = list.OperationStatus.Count, saved = rows(list.Save(), "Status");
            adressen.MoveFirst(); adressen.MoveNext();
            list.UnsubscribeRecord(adressen.CurrentRecord, "EMail"); list.Save();
            var mailing = tool.CreateMailing("Herbst", "Herbstangebot");
            mailing.AddRecipientList(list.ID); mailing.SetProperty("Betreff", "Unser Angebot");
            var id = mailing.Save();
            var m12 = emailTool.GetMailing(id), results = m12.GetResults(), stats = results.GetStatistics();
            [queued, pending, saved, rows(list.GetAllRecipients("Vorname"), "Vorname"), rows(list.GetSubscribers(), "Ort"),
             rows(list.GetUnsubscribers(), "EMail"), rows(emailTool.GetRecipientFolders(), "Name"),
             m12.GetProperty("Betreff"), rows(emailTool.GetMailingLists(), "Name"),
             rows(results.GetMailingRecipients(), "Status"), rows(results.GetBounces(), "EMail"), rows(results.GetReports(), "Count"),
             stats.GetContentsValueByName("Recipients"), stats.GetContentsValueByName("Delivered")].join("|");
            """);
        // Three addresses are queued and saved as OK; unsubscribing the second leaves subscribers
        // in Wien and München and puts Sabine's address among the unsubscribers. The results give
        // each recipient a status: Hans's broken address bounces, one mail is delivered and Sabine
        // is marked Unsubscribed, so the statistics show 3 recipients and 1 delivered.
        Assert.Equal("3|3|OK,OK,OK|Hans,Max,Sabine|Wien,München|sabine@schmidt.example|Vertrieb|Unser Angebot|Herbst"
                     + "|Bounced,Delivered,Unsubscribed|hans(at)huber|1,1,1|3|1", result);
        // A saved mailing reports status 2 and a new one 0; the v12 and v13 tools return the same
        // Name.
        Assert.Equal("2|0|true|" + Client.AppTitle + " Mail 13.005", Js("""[mailing.Status, tool.CreateMailing("Neu", "").Status, tool.Name == emailTool.Name, emailTool.Name].join("|")"""));
    }

    [Fact]
    public void Unknown_mailings_and_lists_and_failed_operations_are_reported()
    {
        var result = Js(Setup + """
            var list = tool.CreateRecipientList("Kunden", "", ""), a1 = adressen.CurrentRecord;
            list.AddRecord(a1); list.Save();
            list.AddRecord(a1); list.RemoveRecord(a1, "EMail"); list.RemoveRecord(a1, "EMail");
            var mailing = tool.CreateMailing("Neu", "");
            [tool.GetMailing("{0}"), tool.LastError.NativeErrorCode, tool.LastError.ErrorAppendix, tool.LastError.ErrorText,
             emailTool.ExtentMailing("{0}", list.ID), emailTool.LastError.ErrorText,
             mailing.AddRecipientList("{1}"), mailing.LastError.ErrorText, mailing.GetResults(), mailing.LastError.ErrorText,
             rows(list.Save(), "Status"), list.AddRecord(adressen.NewRecord())].join("|");
            """);
        // Adding A1 again after the save gives AlreadyListed, the first RemoveRecord OK and the
        // second NotListed. Unknown IDs give null, shown as empty, or false, with the reason in
        // LastError; the unsaved mailing has no results, and a new unsaved record adds 0.
        Assert.Equal("|1168|{0}|Mailing '{0}' gibt es im Projekt nicht.||Mailing '{0}' gibt es im Projekt nicht."
                     + "|false|Empfängerliste '{1}' gibt es im Projekt nicht.||Mailing '" + Js("mailing.ID") + "' gibt es im Projekt nicht."
                     + "|AlreadyListed,OK,NotListed|0", result);
    }
}
