<?xml version="1.0" encoding="utf-8"?>
<!-- Empty application style: the styles of the original product are not part of this build. -->
<styleLibrary>
  <styleSets defaultStyleSet="Default">
    <styleSet name="Default" />
  </styleSets>
  <styles />
</styleLibrary>
