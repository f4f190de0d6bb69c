// Remplaçant de Quatevia.ePMSI.UI.ConfigurationInterface (écran de saisie de la configuration du
// client e-PMSI, bibliothèque extérieure indisponible) : une case à cocher par valeur booléenne,
// une zone de texte par autre valeur de EPOPClientConfiguration (FileName excepté).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Windows.Forms;

namespace Quatevia.ePMSI.UI
{
    public class ConfigurationInterface : UserControl
    {
        private readonly Dictionary<PropertyInfo, Control> _champs = new Dictionary<PropertyInfo, Control>();

        public EPOPClientConfiguration Configuration { get; set; }

        public ConfigurationInterface()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            AutoScroll = true;
            int y = 3;
            foreach (PropertyInfo p in typeof(EPOPClientConfiguration).GetProperties())
            {
                if (p.Name == "FileName")
                    continue;
                Control champ;
                if (p.PropertyType == typeof(bool))
                {
                    champ = new CheckBox { Text = p.Name, AutoSize = true, Location = new Point(3, y) };
                }
                else
                {
                    Controls.Add(new Label { Text = p.Name, AutoSize = true, Location = new Point(3, y + 3) });
                    champ = new TextBox { Width = 220, Location = new Point(160, y), UseSystemPasswordChar = p.Name.EndsWith("Password") };
                }
                Controls.Add(champ);
                _champs.Add(p, champ);
                y += 26;
            }
        }

        public void ConfigurationFromFile()
        {
            Configuration.LoadFromFile();
        }

        public void ConfigurationToFile()
        {
            Configuration.SaveToFile();
        }

        public void ConfigurationToScreen()
        {
            foreach (KeyValuePair<PropertyInfo, Control> champ in _champs)
            {
                if (champ.Value is CheckBox)
                    ((CheckBox)champ.Value).Checked = (bool)champ.Key.GetValue(Configuration);
                else
                    champ.Value.Text = Convert.ToString(champ.Key.GetValue(Configuration), CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// Reporte la saisie dans Configuration ; un nombre mal saisi lève.
        /// </summary>
        public void ConfigurationFromScreen()
        {
            foreach (KeyValuePair<PropertyInfo, Control> champ in _champs)
            {
                if (champ.Value is CheckBox)
                    champ.Key.SetValue(Configuration, ((CheckBox)champ.Value).Checked);
                else
                    champ.Key.SetValue(Configuration, Convert.ChangeType(champ.Value.Text, champ.Key.PropertyType, CultureInfo.InvariantCulture));
            }
        }
    }
}
