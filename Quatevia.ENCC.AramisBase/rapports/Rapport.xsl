<?xml version="1.0" encoding="utf-8"?>
<!-- Rapport HTML d'un DataSet écrit en XML : un tableau par table, une colonne par champ. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="html" encoding="utf-8" indent="yes" />
  <xsl:param name="TitreRapport" />
  <xsl:key name="table" match="/*/*" use="local-name()" />

  <xsl:template match="/">
    <html>
      <head>
        <meta charset="utf-8" />
        <title><xsl:value-of select="$TitreRapport" /></title>
        <style>table { border-collapse: collapse; margin-bottom: 1em; } td, th { border: 1px solid #888; padding: 2px 6px; }</style>
      </head>
      <body>
        <xsl:if test="$TitreRapport != ''"><h1><xsl:value-of select="$TitreRapport" /></h1></xsl:if>
        <xsl:for-each select="/*/*[generate-id() = generate-id(key('table', local-name())[1])]">
          <h2><xsl:value-of select="local-name()" /></h2>
          <table>
            <tr>
              <xsl:for-each select="*"><th><xsl:value-of select="local-name()" /></th></xsl:for-each>
            </tr>
            <xsl:for-each select="key('table', local-name())">
              <tr>
                <xsl:for-each select="*"><td><xsl:value-of select="." /></td></xsl:for-each>
              </tr>
            </xsl:for-each>
          </table>
        </xsl:for-each>
      </body>
    </html>
  </xsl:template>
</xsl:stylesheet>
