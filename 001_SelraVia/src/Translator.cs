public sealed partial class Translator
{
    /// <summary>
    /// Keys are stored in lower case and every lookup lowercases first, so matching ignores case.
    /// </summary>
    private TranslationTable table = new TranslationTable();

    /// <summary>
    /// A null text throws at ToLower.
    /// </summary>
    public System.String Translate (System.String text)
    {
        return this.table.GetText(text.ToLower());
    }

    public void Translate (System.Windows.Forms.Control control)
    {
                     this.TranslateControl(control,
                                          control);
    }

    /// <summary>
    /// A key is the root's name, the separator and the control's name, lower-cased; the root uses
    /// its own name alone. Every descendant is keyed under the root, not its direct parent, so a
    /// button two panels deep in a form is still form + separator + button. Controls without a key
    /// keep their text.
    /// </summary>
    private void TranslateControl(
          System.Windows.Forms.Control root,
          System.Windows.Forms.Control control)
    {
        string name;
        if (root != control)
            name = root.Name + StringResources.Lookup(-53514711) + control.Name;
        else
            name = control.Name;
        name = name.ToLower();

        if (this.table.ContainsKey(name))
            control.Text = this.table.GetText(name);

        foreach (System.Windows.Forms.Control child in control.Controls)
            this.TranslateControl(root, child);
        // ToolStrip items are not in Controls, so they are walked on their own.
        if (control is System.Windows.Forms.ToolStrip)
        {
            System.Windows.Forms.ToolStrip toolStrip
                = control as System.Windows.Forms.ToolStrip;

            foreach (System.Windows.Forms.ToolStripItem toolStripItem
                         in toolStrip.Items)
                this.TranslateItem(root, toolStripItem);
        }
    }

    /// <summary>
    /// Menu items recurse into their drop-downs under the same root, and the key with the extra
    /// suffix, when present, supplies the tool tip.
    /// </summary>
    private void TranslateItem(
          System.Windows.Forms.Control root,
          System.Windows.Forms.ToolStripItem item)
    {
        string name = root.Name + StringResources.Lookup(-53514711) + item.Name;
        name = name.ToLower();

        if (this.table.ContainsKey(name))
            item.Text = this.table.GetText(name);

        if (item is System.Windows.Forms.ToolStripMenuItem)
        {
            System.Windows.Forms.ToolStripMenuItem toolStripMenuItem
                = item as System.Windows.Forms.ToolStripMenuItem;

            foreach (System.Windows.Forms.ToolStripItem toolStripItem
                         in toolStripMenuItem.DropDownItems)
                this.TranslateItem(root, toolStripItem);
        }

        if (this.table.ContainsKey(name + StringResources.Lookup(-53493212)))
            item.ToolTipText = this.table.GetText(name + StringResources.Lookup(-53493212));
    }

    public bool LoadTranslations(System.String fileName)
    {
        string text;
        System.Collections.Generic.List<string> tokens;
        System.IO.StreamReader textFile = null;

        try
        {
            text = string.Empty;
            tokens = new System.Collections.Generic.List<string>();

            textFile
                = new System.IO.StreamReader(fileName,
                                             System.Text.Encoding.Default);
            // The table is emptied before reading, so a load that fails partway leaves only the
            // entries added up to that point.
            this.table.Clear();

            while (text != null && !textFile.EndOfStream)
            {
                text = textFile.ReadLine();
                text = text.Trim();
                // Lines of two characters or fewer, and lines that start with the two-character
                // prefix from the resource, are skipped.
                if (text.Length > 2 && text.Substring(0, 2) != StringResources.Lookup(-53517709))
                {
                    tokens.AddRange(text.Split('='));
                    // Each kept line must split on '=' into exactly a key and a value; a value
                    // that contains '=' makes the whole load return false.
                    if (tokens.Count != 2)
                        throw new System.Exception(StringResources.Lookup(-53493195));

                    tokens[1]
                        = tokens[1].Trim().Replace(StringResources.Lookup(-53493245),
                                                   StringResources.Lookup(-53537161));
                    tokens[1] = tokens[1].Replace(StringResources.Lookup(-53493238),
                                                  StringResources.Lookup(-53535729));

                    // The value has been trimmed and put through two replacements; the key is
                    // trimmed and lower-cased to match lookups.
                    this.table.Add(tokens[0].Trim().ToLower(), tokens[1]);

                    tokens.Clear();
                }
            }

            textFile.Close();

            return true;
        }
        catch
        {
            if (textFile != null)
                textFile.Close();
            return false;
        }
    }

    private sealed partial class TranslationTable : System.Collections.Generic.Dictionary<string,
                                                                    string>
    {
    }
}
