/*
 * Reads and builds Message contents by fixed layout conventions. The TryGet methods each check a
 * message's title or chapter layout, pull paragraph values out as text or boxed Guids, and return
 * false when the shape doesn't match. The extension methods edit a Message in place: each Set
 * method finds the first chapter of its category or appends a new one, then replaces or adds
 * paragraphs by key. CreateExchangeRequest returns a message with an empty Body that the Set
 * methods can then fill.
 */
using System.Collections.Generic;
using GalreTia.Gateway.Contracts.Remoting;

namespace GalreTia.Gateway.Client
{
    /// <summary>
    /// Extra validation methods, which could be handy for e.g. WPF client
    /// </summary>
    public static class MessageTools
    {
       #region Validators
       /// <summary>
       /// Accepts only a non-null message with exactly one chapter; msg.Title is not checked. A
       /// DatabaseRestore chapter means everything changed, so complete is true and both lists stay
       /// empty. A DatabaseChange chapter yields one Guid per MaterialID or SectionID paragraph,
       /// parsed from the value's text, and other keys are skipped.
       /// </summary>
       public  static bool TryGetDatabaseChanges(Message msg, out bool complete, out List<System.Guid> changedMaterials, out List<System.Guid> changedSections)
       {
           bool hasDatabaseChanges = false;
           complete = false;
           changedMaterials = new List<System.Guid>();
           changedSections = new List<System.Guid>();
           if (msg != null && msg.Body.Count == 1)
           {
               Message.Chapter ch = msg.Body[0];

               if (ch.Title == Message.Chapter.Category.DatabaseRestore)
               {
                   complete = true;
                   hasDatabaseChanges = true;
               }
               else if (ch.Title == Message.Chapter.Category.DatabaseChange)
               {
                   // If any value fails to parse as a Guid, the catch leaves hasDatabaseChanges
                   // false, but Guids added before the failing paragraph stay in the lists.
                   try
                   {
                       foreach (Message.Chapter.IParagraph p in ch.Paragraphs)
                       {
                           if (p.Key == Message.Chapter.ParagraphKey.MaterialID)
                               changedMaterials.Add(new System.Guid(p.Value.ToString()));
                           else if (p.Key == Message.Chapter.ParagraphKey.SectionID)
                               changedSections.Add(new System.Guid(p.Value.ToString()));
                       }

                       hasDatabaseChanges = true;
                   }
                   catch
                   {
                   }
               }
           }

           return hasDatabaseChanges;
       }

       /// <summary>
       /// Needs title NotifyDatabaseIsChanging, one chapter and one paragraph; msg must not be
       /// null.
       /// </summary>
       public static bool TryGetDatabasePercentageLoaded(Message msg, out int percentage)
       {
           bool result = false;
           percentage = 0;

           if (msg.Title == Message.Header.NotifyDatabaseIsChanging && msg.Body.Count == 1)
           {
               Message.Chapter ch1 = msg.Body[0];

               if (ch1.Paragraphs.Count == 1)
               {
                   Message.Chapter.IParagraph p = ch1.Paragraphs[0];
                   double ratio;
                   // The value's text is parsed as a ratio with the current culture's number
                   // format; on failure ratio is 0, so percentage stays 0.
                   result = double.TryParse(p.Value.ToString(), out ratio);
                   // The ratio is scaled and truncated toward zero, so "0.457" gives 45 and "1"
                   // gives 100.
                   percentage = (int)(ratio * 100.0);
               }
           }

           return result;
       }

       /// <summary>
       /// Needs title NotifyDatabaseStatusChanged, one chapter and one paragraph; any mismatch
       /// returns false with status at its default.
       /// </summary>
       public static bool TryGetDatabaseStatus(Message msg, out DatabaseChangeStatus status)
       {
           status = default(DatabaseChangeStatus);
           if (msg.Title != Message.Header.NotifyDatabaseStatusChanged) return false;
           if (msg.Body.Count != 1) return false;

           Message.Chapter ch = msg.Body[0];
           if (ch.Paragraphs.Count != 1) return false;

           Message.Chapter.IParagraph p = ch.Paragraphs[0];
           object para = p.Value;
           try
           {
               // Enum.Parse is case-sensitive and takes either a member name or a numeric string;
               // a parse failure is caught and returns false.
               status = (DatabaseChangeStatus)System.Enum.Parse(typeof(DatabaseChangeStatus), para.ToString());
               return true;
           }
           catch
           {
               return false;
           }
       }

       /// <summary>
       /// The three chapters act as parallel columns: paragraph i of chapters 0, 1 and 2 gives the
       /// source user, transfer and export plugin of request i. With two paragraphs in each
       /// chapter, the result is two requests; with none, the result is true and the list is empty.
       /// Titles and categories are not checked.
       /// </summary>
       public static bool TryGetDownloadRequests(Message msg, out List<DownloadRequest> requests)
       {
           bool result = false;
           requests = new List<DownloadRequest>();
           if (msg.Body.Count == 3 && 
               msg.Body[0].Paragraphs.Count == msg.Body[1].Paragraphs.Count &&  
               msg.Body[1].Paragraphs.Count == msg.Body[2].Paragraphs.Count)
           {
               for (int i = 0; i < msg.Body[0].Paragraphs.Count; i++)
               {
                   // Each Value must be a boxed System.Guid; any other type throws
                   // InvalidCastException, which this method does not catch.
                   DownloadRequest dr = new DownloadRequest()
                   {
                       SourceUserID = (System.Guid)msg.Body[0].Paragraphs[i].Value,
                       TransferID = (System.Guid)msg.Body[1].Paragraphs[i].Value,
                       ExportPlugin = (System.Guid)msg.Body[2].Paragraphs[i].Value 
                   };
                   requests.Add(dr);
               }
               result = true;
           }
           return result;
       }

       public static Message CreateExchangeRequest(System.Guid fromClientID, HostType fromHostType, System.Guid toClientID,  HostType toHostType, string toUserName = "@Me")
       {
           Message msg = new Message()
           {
               Title = Message.Header.ExchangeRequest,
               From = new Message.Address() { UserName = "@Me", ClientID = fromClientID, HostType = fromHostType },
               To = new Message.Address() { UserName = toUserName, ClientID = toClientID, HostType = toHostType }
           };
           return msg;
       }
 
       #endregion Validators

       #region Message Helper methods

       /// <summary>
       /// Repeated calls replace the argument list rather than add to it, because old Other
       /// paragraphs are removed first; SourcePath and other keys in the chapter are left alone.
       /// arguments must not be null.
       /// </summary>
       public static void SetModelInformation(this Message msg, string[] arguments)
       {
           Message.Chapter modelData = msg.GetFirstChapterOfCategory(Message.Chapter.Category.ModelInformation);
           if (modelData == null)
           {
               modelData = new Message.Chapter() { Title = Message.Chapter.Category.ModelInformation };
               msg.Body.Add(modelData);
           }
           modelData.RemoveParagraphsWithKey(Message.Chapter.ParagraphKey.Other);

           for (int i = 0; i < arguments.Length; i++)
           {
               // OtherKey numbers arguments from 1, so {"a", "b"} becomes paragraphs "1" = "a" and
               // "2" = "b".
               modelData.Paragraphs.Add(new Message.Chapter.Paragraph<string>() { Key = Message.Chapter.ParagraphKey.Other, OtherKey = (i + 1).ToString(), Content = arguments[i] });
           }
       }

       /// <summary>
       /// Leaves exactly one SourcePath paragraph in the first ModelInformation chapter, which is
       /// created if absent.
       /// </summary>
       public static void SetModelSourcePath(this Message msg, string sourcePath)
       {
           Message.Chapter modelData = msg.GetFirstChapterOfCategory(Message.Chapter.Category.ModelInformation);
           if (modelData == null)
           {
               modelData = new Message.Chapter() { Title = Message.Chapter.Category.ModelInformation };
               msg.Body.Add(modelData);
           }
           modelData.RemoveParagraphsWithKey(Message.Chapter.ParagraphKey.SourcePath);

           modelData.Paragraphs.Add(new Message.Chapter.Paragraph<string>() { Key = Message.Chapter.ParagraphKey.SourcePath, Content = sourcePath });
       }

       /// <summary>
       /// Reuses an existing PluginID paragraph if the chapter has one and only updates its value;
       /// a new chapter has none, so the lookup is skipped.
       /// </summary>
       public static void SetExportPlugin(this Message msg, System.Guid exportPluginID)
       {
           Message.Chapter exportData = msg.GetFirstChapterOfCategory(Message.Chapter.Category.ExportAction);
           Message.Chapter.IParagraph exportPlugin = null;
           if (exportData == null) { exportData = new Message.Chapter() { Title = Message.Chapter.Category.ExportAction }; msg.Body.Add(exportData); }
           else { exportPlugin = exportData.GetFirstParagraphWithKey(Message.Chapter.ParagraphKey.PluginID); }

           if (exportPlugin == null)
           {
               exportPlugin = new Message.Chapter.Paragraph<System.Guid>() { Key = Message.Chapter.ParagraphKey.PluginID };
               exportData.Paragraphs.Add(exportPlugin);
           }
           // Goes through IParagraph.Value, so an existing PluginID paragraph must be typed
           // Paragraph<System.Guid> or the cast inside throws.
           exportPlugin.Value = exportPluginID;
       }

       /// <summary>
       /// The plugin ID paragraph is reused as in SetExportPlugin, but parameters and the AutoStart
       /// flag are appended on every call, so calling twice leaves duplicates.
       /// </summary>
       public static void SetImportPlugin(this Message msg, System.Guid importPluginID, List<Message.Chapter.IParagraph> importParameters, bool autoStart = false)
       {
           Message.Chapter importData = msg.GetFirstChapterOfCategory(Message.Chapter.Category.ImportAction);
           Message.Chapter.IParagraph importPlugin = null;
           if (importData == null) { importData = new Message.Chapter() { Title = Message.Chapter.Category.ImportAction }; msg.Body.Add(importData); }
           else { importPlugin = importData.GetFirstParagraphWithKey(Message.Chapter.ParagraphKey.PluginID); }

           if (importPlugin == null)
           {
               importPlugin = new Message.Chapter.Paragraph<System.Guid>() { Key = Message.Chapter.ParagraphKey.PluginID };
               importData.Paragraphs.Add(importPlugin);
           }
           importPlugin.Value = importPluginID;

           // The given paragraph objects are added themselves, not clones, so the caller's list
           // and this chapter share them.
           if (importParameters != null) foreach (Message.Chapter.IParagraph p in importParameters) importData.Paragraphs.Add(p);

           if (autoStart) importData.Paragraphs.Add(new Message.Chapter.Paragraph<bool>() { Key = Message.Chapter.ParagraphKey.AutoStart, Content = true });
       }

       /// <summary>
       /// Walks from the end so that RemoveAt only shifts chapters already checked; a forward loop
       /// would skip the chapter after each removal.
       /// </summary>
       public static void RemoveChaptersOfCategory(this Message msg, Message.Chapter.Category category)
       {
           int i = msg.Body.Count;
           while (i > 0)
           {
               Message.Chapter ch = msg.Body[--i];
               if (ch.Title == category) msg.Body.RemoveAt(i);
           }
       }

       /// <summary>
       /// Linear scan that stops at the first match; returns null when no chapter has that
       /// category, which is what the Set methods test for.
       /// </summary>
       private static Message.Chapter GetFirstChapterOfCategory(this Message msg, Message.Chapter.Category category)
       {
           Message.Chapter result = null;
           bool found = false;
           int i = 0;
           while (!found && i < msg.Body.Count)
           {
               Message.Chapter ch = msg.Body[i++];
               if (ch.Title == category) { result = ch; found = true; }
           }
           return result;
       }

       /// <summary>
       /// Same back-to-front removal as RemoveChaptersOfCategory, for paragraphs of one chapter.
       /// </summary>
       public static void RemoveParagraphsWithKey(this Message.Chapter ch, Message.Chapter.ParagraphKey key)
       {
           int i = ch.Paragraphs.Count;
           while (i > 0)
           {
               Message.Chapter.IParagraph para = ch.Paragraphs[--i];
               if (para.Key == key) ch.Paragraphs.RemoveAt(i);
           }
       }

       /// <summary>
       /// Returns the first paragraph with the key, or null if there is none.
       /// </summary>
       private static Message.Chapter.IParagraph GetFirstParagraphWithKey(this Message.Chapter ch, Message.Chapter.ParagraphKey key)
       {
           Message.Chapter.IParagraph result = null;
           bool found = false;
           int i = 0;
           while (!found && i < ch.Paragraphs.Count)
           {
               Message.Chapter.IParagraph para = ch.Paragraphs[i++];
               if (para.Key == key) { result = para; found = true; }
           }
           return result;
       }
       #endregion Message Helper methods


    }
}
