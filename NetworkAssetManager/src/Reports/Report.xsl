<?xml version="1.0" encoding="utf-8"?>
<!-- Renders every table of a DataSet written with its schema: a heading and one HTML table each. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform" xmlns:xs="http://www.w3.org/2001/XMLSchema">
  <xsl:output method="html" />
  <xsl:template match="/*">
    <html>
      <body>
        <xsl:for-each select="xs:schema/xs:element/xs:complexType/xs:choice/xs:element">
          <xsl:variable name="table" select="@name" />
          <xsl:variable name="columns" select="xs:complexType/xs:sequence/xs:element" />
          <h2><xsl:value-of select="$table" /></h2>
          <table border="1">
            <tr>
              <xsl:for-each select="$columns">
                <th><xsl:value-of select="@name" /></th>
              </xsl:for-each>
            </tr>
            <xsl:for-each select="/*/*[local-name() = $table]">
              <xsl:variable name="row" select="." />
              <tr>
                <xsl:for-each select="$columns">
                  <td><xsl:value-of select="$row/*[local-name() = current()/@name]" /></td>
                </xsl:for-each>
              </tr>
            </xsl:for-each>
          </table>
        </xsl:for-each>
      </body>
    </html>
  </xsl:template>
</xsl:stylesheet>
